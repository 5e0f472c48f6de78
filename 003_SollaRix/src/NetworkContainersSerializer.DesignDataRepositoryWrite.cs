    public sealed partial class NetworkContainersSerializer : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes a DesignDataRepositoryContainer as protobuf fields 1 to 16 in ascending
        /// field-number order. A member that is null is left out, so a reader cannot tell a null
        /// collection from an empty one, because neither writes any bytes. Collections are written
        /// as repeated, unpacked entries with one header per element. Nested containers are passed
        /// to other Write overloads, which the compiler picks by the element's static type, and
        /// each is wrapped in a StartSubItem/EndSubItem pair.
        /// </summary>
        private static void Write(global::SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer obj, global::ProtoBuf.ProtoWriter writer) {
            global::SollaRix.Services.Containers.Achievement.AchievementEntryContainer[] typedObj = obj.Achievements;
            // The `true == true` clause always holds, so only the null test decides. A null array
            // writes nothing, and an empty array also writes nothing because the loop body never
            // runs.
            if (((typedObj != null) 
                        && (true == true))) {
                int i = 0;
                // The array reference is held in typedObj and its length is read once. Assigning a
                // new array to obj.Achievements during the write does not change what this loop
                // emits.
                int j = typedObj.Length;
                for (; (i < j); i = (i + 1)) {
                    global::SollaRix.Services.Containers.Achievement.AchievementEntryContainer item = typedObj[i];
                    // Null elements are dropped rather than written as empty messages, so a reader
                    // can get fewer entries than the array length. For example, [a, null, b]
                    // yields two field-1 entries, and b comes back at index 1 instead of 2.
                    if (((item != null) 
                                && (true == true))) {
                        // Wire type String (length-delimited) is how protobuf encodes an embedded
                        // message. The header must come before StartSubItem so that the length
                        // prefix follows it directly.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        // StartSubItem returns a token that must be handed to the matching
                        // EndSubItem, which lets the writer fill in the nested message's length.
                        // An unmatched or out-of-order EndSubItem would leave the enclosing
                        // message malformed.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                        // This resolves to the Write overload for AchievementEntryContainer,
                        // chosen at compile time, rather than recursing into this method.
                        Write(item, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // Buildings use the same repeated-message pattern as Achievements, under field 2.
            global::SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] typedObj0 = obj.Buildings;
            if (((typedObj0 != null) 
                        && (true == true))) {
                int i0 = 0;
                int j0 = typedObj0.Length;
                for (; (i0 < j0); i0 = (i0 + 1)) {
                    global::SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer item0 = typedObj0[i0];
                    if (((item0 != null) 
                                && (true == true))) {
                        // Each building gets its own field-2 header, so three non-null buildings
                        // produce three consecutive field-2 entries.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoWriter.StartSubItem(item0, writer);
                        Write(item0, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token0, writer);
                    }
                }
            }
            // ChampionToBuildingItems is written as repeated field 3, with null elements skipped.
            global::SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[] typedObj1 = obj.ChampionToBuildingItems;
            if (((typedObj1 != null) 
                        && (true == true))) {
                int i1 = 0;
                int j1 = typedObj1.Length;
                for (; (i1 < j1); i1 = (i1 + 1)) {
                    global::SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer item1 = typedObj1[i1];
                    if (((item1 != null) 
                                && (true == true))) {
                        // Field 3 entries follow any field 2 entries, which keeps the output in
                        // ascending field order.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
                        Write(item1, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
                    }
                }
            }
            // ChampionTypes is written as repeated field 4.
            global::SollaRix.Services.Containers.Champions.ChampionTypeContainer[] typedObj2 = obj.ChampionTypes;
            if (((typedObj2 != null) 
                        && (true == true))) {
                int i2 = 0;
                int j2 = typedObj2.Length;
                for (; (i2 < j2); i2 = (i2 + 1)) {
                    global::SollaRix.Services.Containers.Champions.ChampionTypeContainer item2 = typedObj2[i2];
                    if (((item2 != null) 
                                && (true == true))) {
                        // Each non-null champion type becomes one length-delimited field-4 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, writer);
                        Write(item2, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                    }
                }
            }
            // Champions is written as repeated field 5.
            global::SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[] typedObj3 = obj.Champions;
            if (((typedObj3 != null) 
                        && (true == true))) {
                int i3 = 0;
                int j3 = typedObj3.Length;
                for (; (i3 < j3); i3 = (i3 + 1)) {
                    global::SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer item3 = typedObj3[i3];
                    if (((item3 != null) 
                                && (true == true))) {
                        // Each non-null catalog entry becomes one field-5 entry, nested through
                        // its own Write overload.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item3, writer);
                        Write(item3, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                    }
                }
            }
            // CommonProperties is a single nested message rather than a collection, so at most one
            // field-6 entry is written.
            global::SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer typedObj4 = obj.CommonProperties;
            if (((typedObj4 != null) 
                        && (true == true))) {
                // The header is written only after the null check, so a null CommonProperties
                // leaves field 6 out entirely.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(typedObj4, writer);
                Write(typedObj4, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
            }
            // A null DebugMessage omits field 7. An empty string is not null, so it still writes a
            // header followed by a zero-length payload.
            string typedObj5 = obj.DebugMessage;
            if (((typedObj5 != null) 
                        && (true == true))) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                // WriteString emits the protobuf string form, which is a length prefix followed by
                // the UTF-8 bytes, directly after the field-7 header.
                global::ProtoBuf.ProtoWriter.WriteString(typedObj5, writer);
            }
            // GemsResourcesPriceLevels is written as repeated field 8.
            global::SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[] typedObj6 = obj.GemsResourcesPriceLevels;
            if (((typedObj6 != null) 
                        && (true == true))) {
                int i4 = 0;
                int j4 = typedObj6.Length;
                for (; (i4 < j4); i4 = (i4 + 1)) {
                    global::SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer item4 = typedObj6[i4];
                    if (((item4 != null) 
                                && (true == true))) {
                        // Each non-null price-level item becomes one field-8 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(item4, writer);
                        Write(item4, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token5, writer);
                    }
                }
            }
            // GemsToTimePriceLevels is written as repeated field 9.
            global::SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[] typedObj7 = obj.GemsToTimePriceLevels;
            if (((typedObj7 != null) 
                        && (true == true))) {
                int i5 = 0;
                int j5 = typedObj7.Length;
                for (; (i5 < j5); i5 = (i5 + 1)) {
                    global::SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer item5 = typedObj7[i5];
                    if (((item5 != null) 
                                && (true == true))) {
                        // Each non-null time price-level item becomes one field-9 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(item5, writer);
                        Write(item5, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token6, writer);
                    }
                }
            }
            // This member is a List rather than an array, so it is walked with an enumerator
            // instead of an index.
            global::System.Collections.Generic.List<global::SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> typedObj8 = obj.LevelsExperienceEntryContainers;
            if (((typedObj8 != null) 
                        && (true == true))) {
                // List<T> enumerators throw InvalidOperationException if the list is changed while
                // they are moving. Adding to or removing from the list during serialization
                // therefore aborts the write.
                global::System.Collections.Generic.IEnumerator<global::SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> enumerator = typedObj8.GetEnumerator();
                try {
                    for (; enumerator.MoveNext(); ) {
                        // Every element yields one field-10 entry. There is no element null test
                        // in this loop, unlike the array loops.
                        global::SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer item6 = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoWriter.StartSubItem(item6, writer);
                        Write(item6, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token7, writer);
                    }
                }
                finally {
                    // The finally block disposes the enumerator even if a nested Write throws
                    // partway through the list.
                    enumerator.Dispose();
                }
            }
            global::SollaRix.Services.Enums.Network.OperationResult typedObj9 = obj.OpResult;
            // Nop is treated as the default and is never written. A reader that finds no
            // field 11 must map the missing field back to Nop. Changing which member
            // counts as the default would change what is on the wire for every successful
            // response.
            if ((typedObj9 != global::SollaRix.Services.Enums.Network.OperationResult.Nop)) {
                // Variant is the varint wire type used for enums. The header is already in the
                // output before the switch, so an unknown value throws after field 11's header has
                // been written.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                switch (typedObj9) {
                    // This case is never reached, because the guard above already excludes
                    // Nop. It keeps the mapping complete all the same.
                    case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
                        // The wire values are fixed here by explicit cases rather than by the
                        // enum's underlying numbers. For example, Ok is always written as varint
                        // 1, and Warning as 3.
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::SollaRix.Services.Enums.Network.OperationResult.Error:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    default:
                        // Any value other than the four named members, such as an integer cast to
                        // OperationResult, reaches this branch and raises an exception instead of
                        // being written.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, typedObj9);
                        break;
                }
            }
            // Shields is written as repeated field 12, so field 11 (OpResult) sits between fields
            // 10 and 12 in the output.
            global::SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] typedObj10 = obj.Shields;
            if (((typedObj10 != null) 
                        && (true == true))) {
                int i6 = 0;
                int j6 = typedObj10.Length;
                for (; (i6 < j6); i6 = (i6 + 1)) {
                    global::SollaRix.Services.Containers.References.Shield.ShieldEntryContainer item7 = typedObj10[i6];
                    if (((item7 != null) 
                                && (true == true))) {
                        // Each non-null shield entry becomes one field-12 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoWriter.StartSubItem(item7, writer);
                        Write(item7, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token8, writer);
                    }
                }
            }
            // StorageRobberyLimits is written as repeated field 13.
            global::SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] typedObj11 = obj.StorageRobberyLimits;
            if (((typedObj11 != null) 
                        && (true == true))) {
                int i7 = 0;
                int j7 = typedObj11.Length;
                for (; (i7 < j7); i7 = (i7 + 1)) {
                    global::SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer item8 = typedObj11[i7];
                    if (((item8 != null) 
                                && (true == true))) {
                        // Each non-null limit entry becomes one field-13 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoWriter.StartSubItem(item8, writer);
                        Write(item8, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token9, writer);
                    }
                }
            }
            // TilesSequenceItems is written as repeated field 14.
            global::SollaRix.Services.Containers.Sequences.SequenceItemContainer[] typedObj12 = obj.TilesSequenceItems;
            if (((typedObj12 != null) 
                        && (true == true))) {
                int i8 = 0;
                int j8 = typedObj12.Length;
                for (; (i8 < j8); i8 = (i8 + 1)) {
                    global::SollaRix.Services.Containers.Sequences.SequenceItemContainer item9 = typedObj12[i8];
                    if (((item9 != null) 
                                && (true == true))) {
                        // Each non-null sequence item becomes one field-14 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoWriter.StartSubItem(item9, writer);
                        Write(item9, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token10, writer);
                    }
                }
            }
            // TrapsData is written as repeated field 15.
            global::SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] typedObj13 = obj.TrapsData;
            if (((typedObj13 != null) 
                        && (true == true))) {
                int i9 = 0;
                int j9 = typedObj13.Length;
                for (; (i9 < j9); i9 = (i9 + 1)) {
                    global::SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer item10 = typedObj13[i9];
                    if (((item10 != null) 
                                && (true == true))) {
                        // Each non-null trap entry becomes one field-15 entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoWriter.StartSubItem(item10, writer);
                        Write(item10, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token11, writer);
                    }
                }
            }
            // UltimatesData is the last member written, as repeated field 16. After it the method
            // returns without writing any end marker, because the enclosing EndSubItem, or the
            // caller, closes the message.
            global::SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[] typedObj14 = obj.UltimatesData;
            if (((typedObj14 != null) 
                        && (true == true))) {
                int i10 = 0;
                int j10 = typedObj14.Length;
                for (; (i10 < j10); i10 = (i10 + 1)) {
                    global::SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer item11 = typedObj14[i10];
                    if (((item11 != null) 
                                && (true == true))) {
                        // Each non-null ultimate entry becomes one field-16 entry, nested through
                        // its own Write overload.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token12 = global::ProtoBuf.ProtoWriter.StartSubItem(item11, writer);
                        Write(item11, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token12, writer);
                    }
                }
            }
        }
    }
