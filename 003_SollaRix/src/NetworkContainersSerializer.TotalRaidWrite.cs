/*
 * Serializes a TotalRaidContainer into protobuf wire format through protobuf-net's ProtoWriter,
 * writing fields 1 through 28 in ascending field-number order. A value equal to its default is
 * left out entirely, so a reader sees it as absent and falls back to the default; defaults here
 * are zero numbers, false, null references and the zero-valued enum members. Arrays and lists
 * become repeated fields with one header per element rather than a packed block. Nested containers
 * are written as length-delimited sub-messages by calling the matching Write overload of this same
 * partial class between StartSubItem and EndSubItem, so those calls must stay paired and nested.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services.Containers.Raid.Replay;
using System;
using System.Collections.Generic;

    public sealed partial class NetworkContainersSerializer : TypeModel
    {
        /// <summary>
        /// Writes obj's members straight into dest with no header or framing for obj itself; when
        /// obj is nested, the caller supplies that. A null obj throws NullReferenceException on the
        /// first property read. Locals such as value, value2, value12 and value14 are reused across
        /// fields of the same type, and each is reloaded just before its check.
        /// </summary>
        static void Write(SollaRix.Services.Containers.Raid.TotalRaidContainer obj, ProtoWriter dest)
        {
            float value;
            value = obj.AttackerEnergy;
            // A negative zero compares equal to 0 and is dropped, while NaN compares unequal and
            // is written. The field-1 Fixed32 header is the single byte (1<<3)|5 = 13, followed by
            // the four bytes of the float.
            if(value != 0) 
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(value, dest);
            }
                
            value = obj.AttackerMaxEnergy;
            if(value != 0) 
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(value, dest);
            }
                
            int value2;
            value2 = obj.AttackerTownHallCatalogId;
            if(value2 != 0) 
            {
                // The field-3 varint header is (3<<3)|0 = 24. WriteInt32 sign-extends negative
                // values, so a negative id costs ten bytes, while 300 takes two.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value2, dest);
            }
                
            value2 = obj.AttackerTownHallLevel;
            if(value2 != 0) 
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value2, dest);
            }
                
            int[] value3;
            value3 = obj.AvailableChampions;
            // A null array and an empty one both produce no bytes, so a reader cannot tell them
            // apart. Each element gets its own field-5 header, so the array [7, 9] is written as
            // 40, 7, 40, 9.
            if(value3 != null) 
            {
                var length = value3.Length;
                for(var i = 0; i < length; ++i)
                {
                    int arrItem = value3[i];
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(arrItem, dest);
                }
            }
                
            value2 = obj.AvailableGold;
            if(value2 != 0) 
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value2, dest);
            }
                
            value2 = obj.AvailableMana;
            if(value2 != 0) 
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value2, dest);
            }
                
            SubItemToken token;
            List<SollaRix.Services.Containers.Raid.ChampionGraveContainer> value4;
            value4 = obj.ChampionGraves;
            if(value4 != null) 
            {
                using (var iterator = value4.GetEnumerator())
                {
                    while(iterator.MoveNext())
                    {
                        var i = iterator.Current;
                        // The field-8 header is (8<<3)|2 = 66. StartSubItem opens the
                        // length-prefixed block that EndSubItem closes after the nested
                        // ChampionGraveContainer is written. The shared token must be ended before
                        // the next header is started.
                        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                        token = ProtoWriter.StartSubItem(i, dest);
                        NetworkContainersSerializer.Write(i, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
                
            SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer value5;
            value5 = obj.Commands;
            // If the nested Write emits nothing, the field still appears with a zero length, which
            // differs on the wire from the null case, where nothing is written.
            if(value5 != null) 
            {
                ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
                token = ProtoWriter.StartSubItem(value5, dest);
                NetworkContainersSerializer.Write(value5, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
                
            SollaRix.Services.Containers.Maps.CommonMapContainer value6;
            value6 = obj.CommonMap;
            if(value6 != null) 
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value6, dest);
                NetworkContainersSerializer.Write(value6, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
                
            List<int> value7;
            value7 = obj.DamagedBuildingsClientIds;
            if(value7 != null) 
            {
                // This uses List<T>'s enumerator, so changing DamagedBuildingsClientIds while it
                // is being written throws InvalidOperationException partway through the stream.
                using (var iterator = value7.GetEnumerator())
                {
                    while(iterator.MoveNext())
                    {
                        var i = iterator.Current;
                        ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(i, dest);
                    }
                }
            }
                
            string value8;
            value8 = obj.DebugMessage;
            // Only null is skipped here; any other string, including one of length zero, is
            // written as a length prefix followed by its UTF-8 bytes.
            if(value8 != null) 
            {
                ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(value8, dest);
            }
                
            float value9;
            value9 = obj.DistanceTraveled;
            if(value9 != 0) 
            {
                ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(value9, dest);
            }
                
            bool value10;
            value10 = obj.IsRevenge;
            // Only true is ever written; false is the default and produces no bytes.
            if(value10) 
            {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(value10, dest);
            }
                
            List<SollaRix.Services.Containers.Raid.RobberryContainer> value11;
            value11 = obj.LootedBuildings;
            if(value11 != null) 
            {
                using (var iterator = value11.GetEnumerator())
                {
                    while(iterator.MoveNext())
                    {
                        var i = iterator.Current;
                        // Each looted building becomes its own field-15 sub-message with header
                        // (15<<3)|2 = 122, in list order.
                        ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
                        token = ProtoWriter.StartSubItem(i, dest);
                        NetworkContainersSerializer.Write(i, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
                
            int value12;
            value12 = obj.ObtainedExpirience;
            if(value12 != 0) 
            {
                // Field numbers from 16 upward need two header bytes, because 16<<3 = 128 no
                // longer fits in seven bits. The header here is therefore 128, 1.
                ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value12, dest);
            }
                
            value12 = obj.ObtainedRating;
            if(value12 != 0) 
            {
                ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value12, dest);
            }
                
            SollaRix.Services.Enums.Network.OperationResult value13;
            value13 = obj.OpResult;
            // Nop is the default and is never written, so the Nop case in the
            // switch below cannot run; the header is written before the switch, so an unknown
            // value throws after the header is already in the stream.
            if(value13 != SollaRix.Services.Enums.Network.OperationResult.Nop) 
            {
                ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
                // The switch maps each named member to a fixed wire number rather than casting it,
                // so Ok, Error and Warning go out as 1, 2 and 3 whatever the enum's underlying
                // values are.
                switch(value13)
                {
                    case SollaRix.Services.Enums.Network.OperationResult.Nop:
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    case SollaRix.Services.Enums.Network.OperationResult.Ok:
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    case SollaRix.Services.Enums.Network.OperationResult.Error:
                        ProtoWriter.WriteInt32(2, dest);
                        break;
                    case SollaRix.Services.Enums.Network.OperationResult.Warning:
                        ProtoWriter.WriteInt32(3, dest);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(dest, value13);
                        break;
                }
            }
                
            int value14;
            value14 = obj.PlayerId;
            // PlayerId and RaidId share value14 but are checked and written separately as fields
            // 19 and 21.
            if(value14 != 0) 
            {
                ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value14, dest);
            }
                
            SollaRix.Services.Enums.Raid.RaidClass value15;
            value15 = obj.RaidClass;
            // Tutorial is the default and is skipped; the Tutorial case below therefore never runs.
            // Unlisted RaidClass values throw via ThrowEnumException after field 20's header.
            if(value15 != SollaRix.Services.Enums.Raid.RaidClass.Tutorial) 
            {
                ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
                // The wire numbers are fixed by this switch: Pvp is sent as 1, Pve as 2, Own as 3
                // and Replay as 4.
                switch(value15)
                {
                    case SollaRix.Services.Enums.Raid.RaidClass.Tutorial:
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    case SollaRix.Services.Enums.Raid.RaidClass.Pvp:
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    case SollaRix.Services.Enums.Raid.RaidClass.Pve:
                        ProtoWriter.WriteInt32(2, dest);
                        break;
                    case SollaRix.Services.Enums.Raid.RaidClass.Own:
                        ProtoWriter.WriteInt32(3, dest);
                        break;
                    case SollaRix.Services.Enums.Raid.RaidClass.Replay:
                        ProtoWriter.WriteInt32(4, dest);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(dest, value15);
                        break;
                }
            }
                
            value14 = obj.RaidId;
            if(value14 != 0) 
            {
                ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value14, dest);
            }
                
            SollaRix.Services.Containers.Raid.Replay.ReplayResourcesListContainer value16;
            value16 = obj.Resources;
            // The Resources sub-message is written only when present, with the same StartSubItem
            // and EndSubItem pairing as Commands.
            if(value16 != null) 
            {
                ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, dest);
                token = ProtoWriter.StartSubItem(value16, dest);
                NetworkContainersSerializer.Write(value16, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
                
            SollaRix.Services.Tile[] value17;
            value17 = obj.RoadblockTiles;
            if(value17 != null) 
            {
                var length = value17.Length;
                for(var i = 0; i < length; ++i)
                {
                    SollaRix.Services.Tile arrItem = value17[i];
                    // The field-23 header is (23<<3)|2 = 186, which takes the two bytes 186, 1.
                    ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, dest);
                    // Unlike the other sub-items, this call passes null to StartSubItem instead of
                    // the element, so no instance is handed to the writer for this sub-message.
                    token = ProtoWriter.StartSubItem(null, dest);
                    NetworkContainersSerializer.Write(arrItem, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
                
            float value18;
            value18 = obj.SpentTime;
            // SpentTime follows the same float rules as AttackerEnergy: a negative zero is skipped
            // and NaN is written.
            if(value18 != 0) 
            {
                ProtoWriter.WriteFieldHeader(24, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(value18, dest);
            }
                
            int value19;
            value19 = obj.StarsAmount;
            // StarsAmount is left out when zero, so a raid with no stars carries no field 25.
            if(value19 != 0) 
            {
                ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value19, dest);
            }
                
            int value20;
            value20 = obj.TownHallGold;
            // TownHallGold and TownHallMana each get their own local, but they follow the same
            // zero-skip rule as the other integers.
            if(value20 != 0) 
            {
                ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value20, dest);
            }
                
            int value21;
            value21 = obj.TownHallMana;
            if(value21 != 0) 
            {
                ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value21, dest);
            }
                
            int[] value22;
            value22 = obj.UsedChampions;
            // UsedChampions is the last field. Each element carries the two-byte header 224, 1 for
            // field 28, so an array of n champions adds 3n bytes when every id is below 128.
            if(value22 != null) 
            {
                var length = value22.Length;
                for(var i = 0; i < length; ++i)
                {
                    int arrItem = value22[i];
                    ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(arrItem, dest);
                }
            }
                
        }
    }
