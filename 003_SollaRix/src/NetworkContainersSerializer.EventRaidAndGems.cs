/*
 * Converts two container types, a raid event record and a gems operation result, to and from the
 * protobuf wire format by hand for the NetworkContainersSerializer type model. Each Write method
 * emits fields in ascending field-number order and leaves out values equal to their defaults. The
 * matching Read method loops over whatever field headers arrive, so members with no field in the
 * message keep their current value on the target. Read takes an existing instance to merge into,
 * or null, and creates and registers a new instance with the reader the first time it needs one,
 * so it returns an instance even for an empty message. List and array fields are written unpacked,
 * one header per element, but read in both packed and unpacked form.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

#pragma warning disable CS1591, CS0612, CS3021

public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Serializes a raid event container field by field, numbers 1 to 28. Every field except 23 is
    /// written only when it differs from its default. A reader merging into a reused object
    /// therefore keeps that object's old value for any skipped field: a MinedGold of 0 leaves the
    /// target's MinedGold as it was.
    /// </summary>
    private static void Write(global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance goes to ThrowUnexpectedSubtype
        // instead of being written, since this method writes only the members listed below.
        if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer))
            ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer), obj.GetType());
        // Each member is read into a local once, tested against its default, then written, so each
        // getter runs once per call.
        var attackerClanName = obj.AttackerClanName;
        // A null string is left out entirely. An empty string is still written, as a zero-length
        // value.
        if (attackerClanName != null)
        {
            // Each value must be preceded by WriteFieldHeader, and the wire type given there has
            // to match the value writer called next: String for text, Variant for ints and bools,
            // Fixed32 for floats, Fixed64 for doubles.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(attackerClanName, writer);
        }
        // Floats go out as fixed 4-byte values. The != 0 test is also false for negative zero, so
        // -0.0f is dropped and reads back as whatever the target held. NaN compares unequal to 0,
        // so it is written.
        var attackerEnergy = obj.AttackerEnergy;
        if (attackerEnergy != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(attackerEnergy, writer);
        }
        var attackerId = obj.AttackerId;
        if (attackerId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackerId, writer);
        }
        var attackerLevel = obj.AttackerLevel;
        if (attackerLevel != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackerLevel, writer);
        }
        var attackerMaxEnergy = obj.AttackerMaxEnergy;
        if (attackerMaxEnergy != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(attackerMaxEnergy, writer);
        }
        var attackerNickname = obj.AttackerNickname;
        if (attackerNickname != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(attackerNickname, writer);
        }
        var attackerRating = obj.AttackerRating;
        if (attackerRating != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackerRating, writer);
        }
        var attackerRatingDiff = obj.AttackerRatingDiff;
        // Rating differences may be negative. Under standard protobuf int32 varint rules a value
        // such as -5 takes ten bytes, while 5 takes one. Field 19 below is encoded the same way.
        if (attackerRatingDiff != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackerRatingDiff, writer);
        }
        var attackerStars = obj.AttackerStars;
        if (attackerStars != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackerStars, writer);
        }
        var attackerTownHallLevel = obj.AttackerTownHallLevel;
        if (attackerTownHallLevel != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackerTownHallLevel, writer);
        }
        var canRevenge = obj.CanRevenge;
        // Booleans are written only when true, so false never reaches the wire and a reader
        // merging into an object that holds true keeps true.
        if (canRevenge)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(canRevenge, writer);
        }
        // Each element goes out as its own field-12 entry with its own header, in the unpacked
        // layout. A null list and an empty list both produce no bytes, so after reading they
        // cannot be told apart.
        var damagedBuildingsClientIds = obj.DamagedBuildingsClientIds;
        if (damagedBuildingsClientIds != null)
        {
            var n = damagedBuildingsClientIds.Count;
            for (int i = 0; i < n; ++i)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(damagedBuildingsClientIds[i], writer);
            }
        }
        var debugMessage = obj.DebugMessage;
        if (debugMessage != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        var defenderClanName = obj.DefenderClanName;
        if (defenderClanName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(defenderClanName, writer);
        }
        var defenderId = obj.DefenderId;
        if (defenderId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(defenderId, writer);
        }
        var defenderLevel = obj.DefenderLevel;
        if (defenderLevel != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(defenderLevel, writer);
        }
        var defenderNickname = obj.DefenderNickname;
        if (defenderNickname != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(defenderNickname, writer);
        }
        var defenderRating = obj.DefenderRating;
        if (defenderRating != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(defenderRating, writer);
        }
        var defenderRatingDiff = obj.DefenderRatingDiff;
        if (defenderRatingDiff != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(defenderRatingDiff, writer);
        }
        var minedGold = obj.MinedGold;
        if (minedGold != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(minedGold, writer);
        }
        var minedMana = obj.MinedMana;
        if (minedMana != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(minedMana, writer);
        }
        var opResult = obj.OpResult;
        // Nop is never written. A message without field 22 leaves the target's current OpResult in
        // place.
        if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
            // Wire numbers are fixed per member here, equal to the enum's numeric values. Both
            // Read methods map 0 to 3 back the same way, so a new member needs a
            // matching case in every Write and Read. Any other value throws instead of being
            // written.
            switch (opResult)
            {
                case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::SollaRix.Services.Enums.Network.OperationResult.Error:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Field 23 has no default check. The DateTime is written on every call, even when it
        // equals default(DateTime), through the BclHelpers encoding, which puts it in a
        // length-delimited sub-message under wire type String.
        var raidDateTime = obj.RaidDateTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
        ProtoBuf.BclHelpers.WriteDateTime(raidDateTime, writer);
        // A zero TimeSpan is skipped like the numeric defaults. Any other span, negative ones
        // included, uses the same BclHelpers sub-message encoding as field 23.
        var raidEndElapsedDateTime = obj.RaidEndElapsedDateTime;
        if (raidEndElapsedDateTime != global::System.TimeSpan.Zero)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
            ProtoBuf.BclHelpers.WriteTimeSpan(raidEndElapsedDateTime, writer);
        }
        var raidId = obj.RaidId;
        if (raidId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(raidId, writer);
        }
        var revenged = obj.Revenged;
        if (revenged)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(revenged, writer);
        }
        // The double goes out as a fixed 8-byte value. As with the floats, 0.0 and -0.0 are both
        // skipped.
        var spentTime = obj.SpentTime;
        if (spentTime != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(spentTime, writer);
        }
        // Same unpacked layout as field 12, but the source is an array, walked by Length rather
        // than Count.
        var usedChampions = obj.UsedChampions;
        if (usedChampions != null)
        {
            var n = usedChampions.Length;
            for (int i = 0; i < n; ++i)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(usedChampions[i], writer);
            }
        }
    }
    /// <summary>
    /// Deserializes a raid event container, merging into obj when one is passed or creating one on
    /// demand. Fields are handled in whatever order they arrive. A repeated scalar field
    /// overwrites, so the last value wins, while fields 12 and 28 append to what the target already
    /// holds.
    /// </summary>
    private static global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer Read(global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader yields 0 at the end of the message, which ends the loop. Each pass
        // consumes exactly one field value, or a run of one repeated field, so headers and values
        // stay in step.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Scratch locals reused by the cases below. opResult is reset to the enum's default
            // value on each pass.
            string text;
            float single;
            int number;
            bool flag;
            global::SollaRix.Services.Enums.Network.OperationResult opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
            switch (field)
            {
                case 1:
                    // Every case repeats this lazy creation, so the object exists and is
                    // registered with the reader through NoteObject before its first member is
                    // set. When obj was passed in, nothing is created and the existing instance is
                    // filled in place.
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    text = reader.ReadString();
                    // A null result from ReadString leaves the current name in place instead of
                    // clearing it.
                    if (text != null)
                        obj.AttackerClanName = text;
                    break;
                case 2:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // The writer filters defaults but the reader does not, so a 0 that arrives on
                    // the wire is still stored.
                    single = reader.ReadSingle();
                    obj.AttackerEnergy = single;
                    break;
                case 3:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.AttackerId = number;
                    break;
                case 4:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.AttackerLevel = number;
                    break;
                case 5:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    single = reader.ReadSingle();
                    obj.AttackerMaxEnergy = single;
                    break;
                case 6:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.AttackerNickname = text;
                    break;
                case 7:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.AttackerRating = number;
                    break;
                case 8:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.AttackerRatingDiff = number;
                    break;
                case 9:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.AttackerStars = number;
                    break;
                case 10:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.AttackerTownHallLevel = number;
                    break;
                case 11:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // A false on the wire can come from another writer, though never from the
                    // Write above. It is still stored, so it can clear a true on a reused target.
                    flag = reader.ReadBoolean();
                    obj.CanRevenge = flag;
                    break;
                case 12:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // Field 12 appends into the target's existing list rather than replacing it.
                    // Reading into an object that already holds [5] and receiving 8 and 9 gives
                    // [5, 8, 9].
                    var damagedBuildings = obj.DamagedBuildingsClientIds;
                    // The original reference is kept so the property setter is called only when a
                    // new list had to be made.
                    var originalDamagedBuildings = damagedBuildings;
                    if (damagedBuildings == null)
                        damagedBuildings = new List<int>();
                    // Both encodings are accepted. An unpacked entry arrives as a Variant, while a
                    // packed block arrives as one length-delimited String value holding many
                    // varints.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        // TryReadFieldHeader consumes the next header only when it carries this
                        // same field number. Consecutive field-12 entries are drained here, and
                        // any other field is left for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            number = reader.ReadInt32();
                            damagedBuildings.Add(number);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // StartSubItem returns a token that EndSubItem needs. The two calls must
                        // stay paired, or the reader loses its place in the enclosing message.
                        var damagedBuildingsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // HasSubValue reports whether bytes remain in the packed block, so an
                        // empty block adds nothing.
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            number = reader.ReadInt32();
                            damagedBuildings.Add(number);
                        }
                        ProtoBuf.ProtoReader.EndSubItem(damagedBuildingsToken, reader);
                    }
                    // When the target already had a list, it was filled in place and is not
                    // reassigned. A null list is replaced by the new one.
                    if (originalDamagedBuildings != damagedBuildings)
                        obj.DamagedBuildingsClientIds = damagedBuildings;
                    break;
                case 13:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.DebugMessage = text;
                    break;
                case 14:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.DefenderClanName = text;
                    break;
                case 15:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.DefenderId = number;
                    break;
                case 16:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.DefenderLevel = number;
                    break;
                case 17:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.DefenderNickname = text;
                    break;
                case 18:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.DefenderRating = number;
                    break;
                case 19:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.DefenderRatingDiff = number;
                    break;
                case 20:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.MinedGold = number;
                    break;
                case 21:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.MinedMana = number;
                    break;
                case 22:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    // The raw number is checked before anything is stored. An out-of-range value
                    // such as 7 reaches ThrowEnumException before the assignment below, so
                    // OpResult keeps its prior value in that case.
                    switch (number)
                    {
                        case 0:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), number);
                            break;
                    }
                    obj.OpResult = opResult;
                    break;
                case 23:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // Reads the BclHelpers sub-message written for field 23. Because Write always
                    // emits that field, a message from this writer always overwrites RaidDateTime.
                    var raidDateTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.RaidDateTime = raidDateTime;
                    break;
                case 24:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // Same sub-message encoding as field 23. With field 24 absent, the target's
                    // RaidEndElapsedDateTime is left alone.
                    var raidEndElapsed = ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    obj.RaidEndElapsedDateTime = raidEndElapsed;
                    break;
                case 25:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    number = reader.ReadInt32();
                    obj.RaidId = number;
                    break;
                case 26:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    flag = reader.ReadBoolean();
                    obj.Revenged = flag;
                    break;
                case 27:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // Fixed 8-byte double for field 27, stored as read, zero included.
                    var spentTime = reader.ReadDouble();
                    obj.SpentTime = spentTime;
                    break;
                case 28:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // Field 28 is an array, so the values are first collected into a temporary
                    // list and then joined onto the existing array.
                    var usedChampions = obj.UsedChampions;
                    var readChampions = new List<int>();
                    // Same two encodings, and the same TryReadFieldHeader draining, as field 12.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            number = reader.ReadInt32();
                            readChampions.Add(number);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        var usedChampionsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            number = reader.ReadInt32();
                            readChampions.Add(number);
                        }
                        ProtoBuf.ProtoReader.EndSubItem(usedChampionsToken, reader);
                    }
                    {
                        // Builds a new array sized to the old plus the new elements. An existing
                        // [2, 6] with one read value 4 gives the length-3 array [2, 6, 4]. A null
                        // existing array counts as length 0, so only the read values are copied.
                        var existingLength = usedChampions == null ? 0 : usedChampions.Length;
                        var merged = new int[existingLength + readChampions.Count];
                        if (existingLength != 0)
                            usedChampions.CopyTo(merged, 0);
                        readChampions.CopyTo(merged, existingLength);
                        usedChampions = merged;
                    }
                    // The property receives a fresh array on each field-28 entry, so an outside
                    // reference to the old array does not see the appended values.
                    if (usedChampions != null)
                        obj.UsedChampions = usedChampions;
                    break;
                default:
                    // Unknown field numbers are skipped by wire type instead of failing. The
                    // object is still created first, so a message holding only unknown fields
                    // yields a fresh instance.
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // obj is still null here only when no known or unknown field was read and no target was
        // passed, as for an empty message. A new registered instance is returned instead of null.
        if (obj == null)
        {
            var value = new global::SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
            obj = value;
        }
        // Returns either the passed target, filled in place, or the instance created above.
        return obj;
    }
    /// <summary>
    /// Serializes the gems operation container under the same rules as the raid container: exact
    /// type only, fields 1 to 3 in ascending order, and defaults left out.
    /// </summary>
    private static void Write(global::SollaRix.Services.Containers.Gems.GemsOperationContainer obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Gems.GemsOperationContainer))
            ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Gems.GemsOperationContainer), obj.GetType());
        // Here field 1 is DebugMessage, while in the raid container it is field 13. Field numbers
        // are per container, so each Write and Read pair must agree on its own table.
        var debugMessage = obj.DebugMessage;
        if (debugMessage != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        var opResult = obj.OpResult;
        // Same Nop skip and fixed 0 to 3 mapping as field 22 of the raid container, placed here
        // under field 2.
        if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::SollaRix.Services.Enums.Network.OperationResult.Error:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // A ToDeposit of 0 is not written, so a zero amount and an unset one look the same to the
        // reader. A negative amount is written as a ten-byte varint.
        var toDeposit = obj.ToDeposit;
        if (toDeposit != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(toDeposit, writer);
        }
    }
    /// <summary>
    /// Deserializes a gems operation container with the same lazy creation, merging into the target
    /// and skipping of unknown fields as the raid reader.
    /// </summary>
    private static global::SollaRix.Services.Containers.Gems.GemsOperationContainer Read(global::SollaRix.Services.Containers.Gems.GemsOperationContainer obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // The loop ends on a header of 0, the end of the message.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            int number;
            global::SollaRix.Services.Enums.Network.OperationResult opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Gems.GemsOperationContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // A null result from ReadString keeps the existing DebugMessage.
                    text = reader.ReadString();
                    if (text != null)
                        obj.DebugMessage = text;
                    break;
                case 2:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Gems.GemsOperationContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // The number is validated before OpResult is assigned. For example, 2 becomes
                    // Error, while 4 reaches ThrowEnumException and leaves OpResult untouched.
                    number = reader.ReadInt32();
                    switch (number)
                    {
                        case 0:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), number);
                            break;
                    }
                    obj.OpResult = opResult;
                    break;
                case 3:
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Gems.GemsOperationContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    // Any int32 is stored as read, including 0 and negatives. If the message
                    // carries several field-3 entries, the last one wins.
                    number = reader.ReadInt32();
                    obj.ToDeposit = number;
                    break;
                default:
                    // Unrecognized fields are skipped after the object is created, so a message of
                    // only unknown fields still yields an instance.
                    if (obj == null)
                    {
                        var value = new global::SollaRix.Services.Containers.Gems.GemsOperationContainer();
                        ProtoBuf.ProtoReader.NoteObject(value, reader);
                        obj = value;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty message with no target still yields a new registered instance rather than null.
        if (obj == null)
        {
            var value = new global::SollaRix.Services.Containers.Gems.GemsOperationContainer();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
            obj = value;
        }
        // Returns the passed target, filled in place, or the instance created during reading.
        return obj;
    }
}
