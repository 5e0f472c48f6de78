/*
 * Serializes and deserializes the tower-building containers through protobuf-net's low-level
 * ProtoWriter and ProtoReader, with one Write and one Read overload per container type; the
 * compiler picks the overload from the static type of the first argument. Each Write emits fields
 * in ascending tag order and leaves out default values, so the receiver sees only what differs
 * from a fresh object. Each Read loops over field headers until the reader reports 0, dispatches
 * on the tag and skips tags it does not know. List containers call the item overloads inside
 * sub-item tokens: catalog items nest under the catalog list, built entries under the built list,
 * dev entries under the dev list, and move and dev-process entries under the multi-dev container.
 * Enums travel as explicit integer codes, and each Write switch must stay paired with its Read
 * switch.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the tower-building containers (keys 126 to 137), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 to 30 of TbCatalogItemContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Field 1 is a varint Int32. A zero price produces no bytes at all, so the receiving Read
        // leaves BoostPrice at whatever its container already holds. When Read creates the
        // container itself, that is the property's initial value. A negative price is nonzero and
        // is written; as an Int32 varint it takes ten bytes on the wire.
        int boostPrice = container.BoostPrice;
        if (boostPrice != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(boostPrice, writer);
        }
        // BclHelpers writes a TimeSpan as a small nested message rather than as a bare number,
        // which is why this header uses WireType.String and not Variant. TimeSpan.Zero is the
        // default that gets skipped. A one-second span, for example, goes out as a length-prefixed
        // block that the matching ReadTimeSpan in Read unpacks.
        System.TimeSpan boostTime = container.BoostTime;
        if (boostTime != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(boostTime, writer);
        }
        int buildPrice = container.BuildPrice;
        if (buildPrice != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(buildPrice, writer);
        }
        // Enums are not cast straight to their number. Each named member maps to a fixed wire code
        // (Gold 1, Mana 2, Gems 3, Unknown 4), so reordering or renumbering the enum's members
        // leaves the bytes unchanged. A new member needs a case here and a matching case in the
        // field 4 switch of Read, or writing it throws.
        SollaRix.Services.Enums.ResourceTypes buildPriceResourceType = container.BuildPriceResourceType;
        // The zero test is on the underlying number, so only a member whose value is 0 is left
        // out. A member with value 2 passes the test and is then mapped by name, not by value.
        if ((int)buildPriceResourceType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            switch (buildPriceResourceType)
            {
                case SollaRix.Services.Enums.ResourceTypes.Gold:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Mana:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Gems:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                // A value that passes the zero test but matches no named case, such as an integer
                // cast to the enum, makes ThrowEnumException raise instead of writing a guessed
                // code. The field 4 header has already gone out at that point, so the writer's
                // output is incomplete once this throws.
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, buildPriceResourceType);
                    break;
            }
        }
        System.TimeSpan buildTime = container.BuildTime;
        if (buildTime != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(buildTime, writer);
        }
        // Strings are skipped only when null. An empty string still goes out as field 6 with a
        // zero-length payload, so the reader receives it and stores an empty string rather than
        // keeping its old value.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Floats use Fixed32, four bytes whatever the value. Because -0f == 0f in C#, negative
        // zero is also left out. NaN compares unequal to 0f, so a NaN rating is written.
        float defenceRating = container.DefenceRating;
        if (defenceRating != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(defenceRating, writer);
        }
        string description = container.Description;
        if (description != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(description, writer);
        }
        float energyMinBurnSpeed = container.EnergyMinBurnSpeed;
        if (energyMinBurnSpeed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(energyMinBurnSpeed, writer);
        }
        float energyRestoreSpeed = container.EnergyRestoreSpeed;
        if (energyRestoreSpeed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(energyRestoreSpeed, writer);
        }
        // The field keeps the member's own spelling; the tag number, not the name, is what goes on
        // the wire, so renaming the property would not change the bytes.
        int expirienceGained = container.ExpirienceGained;
        if (expirienceGained != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(expirienceGained, writer);
        }
        int goldCapacity = container.GoldCapacity;
        if (goldCapacity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(goldCapacity, writer);
        }
        string icon = container.Icon;
        if (icon != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(icon, writer);
        }
        // Booleans are written only when true, because false is the skipped default. A receiver
        // therefore only ever sees field 14 carrying true from this writer; false means absent.
        bool isDestructable = container.IsDestructable;
        if (isDestructable)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isDestructable, writer);
        }
        bool isRotatable = container.IsRotatable;
        if (isRotatable)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isRotatable, writer);
        }
        // Level and NextLevelId below are plain Int32 fields with the same zero-skip rule. An id
        // of 0 cannot be sent, because it is indistinguishable from an absent field.
        int level = container.Level;
        if (level != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
        }
        int manaCapacity = container.ManaCapacity;
        if (manaCapacity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(manaCapacity, writer);
        }
        float maxEnergy = container.MaxEnergy;
        if (maxEnergy != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(maxEnergy, writer);
        }
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int nextLevelId = container.NextLevelId;
        if (nextLevelId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(nextLevelId, writer);
        }
        // OperationResult maps Nop 0, Ok 1, Error 2 and Warning 3. The Nop case writes 0, but it
        // can only run if Nop's underlying value is nonzero, because the test above filters out
        // whatever member has value 0 first.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        int opponentLookupPrice = container.OpponentLookupPrice;
        if (opponentLookupPrice != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(opponentLookupPrice, writer);
        }
        int rechargePrice = container.RechargePrice;
        if (rechargePrice != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rechargePrice, writer);
        }
        // RepairTime follows the same nested TimeSpan layout as BoostTime and BuildTime. All three
        // use header wire type String, and Read must read them with BclHelpers.ReadTimeSpan to
        // match.
        System.TimeSpan repairTime = container.RepairTime;
        if (repairTime != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(repairTime, writer);
        }
        int resourceCapacity = container.ResourceCapacity;
        if (resourceCapacity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(resourceCapacity, writer);
        }
        int resourceProductionRate = container.ResourceProductionRate;
        if (resourceProductionRate != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(resourceProductionRate, writer);
        }
        // ResourceType reuses the ResourceTypes codes from field 4, so a value written as Mana is
        // 2 on the wire in both fields. The two switches are separate copies and must be kept
        // identical by hand.
        SollaRix.Services.Enums.ResourceTypes resourceType = container.ResourceType;
        if ((int)resourceType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, writer);
            switch (resourceType)
            {
                case SollaRix.Services.Enums.ResourceTypes.Gold:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Mana:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Gems:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, resourceType);
                    break;
            }
        }
        string title = container.Title;
        if (title != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
        int towerBuildingId = container.TowerBuildingId;
        if (towerBuildingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingId, writer);
        }
        // TbTypes codes run from GoldMine 1 through TTurnTile 14, in the order of the cases below.
        // TbBuiltContainer's field 7 writes and reads the same codes, so a change to this list
        // must be made in four switches: two writers and two readers.
        SollaRix.Services.Enums.TowerBuildings.TbTypes towerBuildingType = container.TowerBuildingType;
        if ((int)towerBuildingType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
            switch (towerBuildingType)
            {
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Building:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                // Any TbTypes value outside the fourteen named cases throws after the field 30
                // header has been written.
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, towerBuildingType);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer Read(SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // These three locals are scratch space shared by every case. rawValue holds an enum's wire
        // code before it is mapped, and text holds a string before its null check.
        int fieldNumber;
        int rawValue;
        string text;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. A positive result is the tag of the next field, and the reader's wire type is then
        // set for that field.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The container is created on the first field, so a caller that passes an existing
            // instance gets it filled in place. NoteObject registers a newly created instance with
            // the reader straight away, before any of its content is read.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Each scalar case overwrites the property. If the same tag occurs twice in
                    // one message, the last occurrence wins; for example, BoostPrice 5 followed by
                    // BoostPrice 7 leaves 7.
                    container.BoostPrice = reader.ReadInt32();
                    continue;
                case 2:
                    container.BoostTime = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 3:
                    container.BuildPrice = reader.ReadInt32();
                    continue;
                case 4:
                    // The wire code is read as an Int32 and mapped back by number; for example, 3
                    // sets Gems. Code 0 has no case here, so a 0 on the wire throws rather than
                    // being accepted.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.BuildPriceResourceType = SollaRix.Services.Enums.ResourceTypes.Gold;
                            break;
                        case 2:
                            container.BuildPriceResourceType = SollaRix.Services.Enums.ResourceTypes.Mana;
                            break;
                        case 3:
                            container.BuildPriceResourceType = SollaRix.Services.Enums.ResourceTypes.Gems;
                            break;
                        case 4:
                            container.BuildPriceResourceType = SollaRix.Services.Enums.ResourceTypes.Unknown;
                            break;
                        default:
                            // ThrowEnumException raises for any code outside 1 to 4, so one
                            // unknown code ends the whole read and no fallback value is stored.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.ResourceTypes), rawValue);
                            break;
                    }
                    // continue jumps back to the header loop. The inner switch's break only leaves
                    // the inner switch, so continue is what moves on to the next field.
                    continue;
                case 5:
                    container.BuildTime = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 6:
                    // The null check keeps the existing DebugMessage if the reader yields null. A
                    // zero-length payload arrives as an empty string and is stored.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 7:
                    // Floats come back from the four-byte Fixed32 form that Write sent. A field
                    // that was left out keeps the container's current value.
                    container.DefenceRating = reader.ReadSingle();
                    continue;
                case 8:
                    text = reader.ReadString();
                    if (text != null) container.Description = text;
                    continue;
                case 9:
                    container.EnergyMinBurnSpeed = reader.ReadSingle();
                    continue;
                case 10:
                    container.EnergyRestoreSpeed = reader.ReadSingle();
                    continue;
                case 11:
                    container.ExpirienceGained = reader.ReadInt32();
                    continue;
                case 12:
                    container.GoldCapacity = reader.ReadInt32();
                    continue;
                case 13:
                    text = reader.ReadString();
                    if (text != null) container.Icon = text;
                    continue;
                case 14:
                    // ReadBoolean reads the varint sent by WriteBoolean. Since Write only sends
                    // true, a false seen here must come from a different sender.
                    container.IsDestructable = reader.ReadBoolean();
                    continue;
                case 15:
                    container.IsRotatable = reader.ReadBoolean();
                    continue;
                case 16:
                    container.Level = reader.ReadInt32();
                    continue;
                case 17:
                    container.ManaCapacity = reader.ReadInt32();
                    continue;
                case 18:
                    container.MaxEnergy = reader.ReadSingle();
                    continue;
                case 19:
                    text = reader.ReadString();
                    if (text != null) container.Name = text;
                    continue;
                case 20:
                    container.NextLevelId = reader.ReadInt32();
                    continue;
                case 21:
                    // Unlike the ResourceTypes switches, this one accepts code 0 and maps it to
                    // Nop. Codes 1 to 3 map to Ok, Error and Warning; anything else throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 22:
                    container.OpponentLookupPrice = reader.ReadInt32();
                    continue;
                case 23:
                    container.RechargePrice = reader.ReadInt32();
                    continue;
                case 24:
                    container.RepairTime = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 25:
                    container.ResourceCapacity = reader.ReadInt32();
                    continue;
                case 26:
                    container.ResourceProductionRate = reader.ReadInt32();
                    continue;
                case 27:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Gold;
                            break;
                        case 2:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Mana;
                            break;
                        case 3:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Gems;
                            break;
                        case 4:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Unknown;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.ResourceTypes), rawValue);
                            break;
                    }
                    continue;
                case 28:
                    text = reader.ReadString();
                    if (text != null) container.Title = text;
                    continue;
                case 29:
                    container.TowerBuildingId = reader.ReadInt32();
                    continue;
                case 30:
                    // Codes 1 to 14 map back to the same TbTypes members the writer uses, in the
                    // same order. Codes 0 and 15, for example, both throw.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine;
                            break;
                        case 2:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine;
                            break;
                        case 3:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile;
                            break;
                        case 4:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage;
                            break;
                        case 5:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage;
                            break;
                        case 6:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap;
                            break;
                        case 7:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Building;
                            break;
                        case 8:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall;
                            break;
                        case 9:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge;
                            break;
                        case 10:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern;
                            break;
                        case 11:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder;
                            break;
                        case 12:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal;
                            break;
                        case 13:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile;
                            break;
                        case 14:
                            container.TowerBuildingType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.TowerBuildings.TbTypes), rawValue);
                            break;
                    }
                    continue;
                // Tags outside 1 to 30 are skipped according to their wire type, so a message
                // carrying extra fields can still be read; the skipped data is discarded.
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Reached when the message had no fields and no instance was passed in. An empty payload
        // still yields a fresh, registered container, which is how Read keeps its never-null
        // contract.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 MinesTable and 3 OpResult of TbCatalogItemListContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // DebugMessage is field 1 here but field 6 in TbCatalogItemContainer; tags are numbered
        // per container type, so the same property name can have a different tag in each type.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // MinesTable is an array. A null array writes nothing, and an empty array also writes
        // nothing because each element carries its own field 2 header; the reader cannot tell null
        // from empty.
        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] minesTable = container.MinesTable;
        if (minesTable != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer item in minesTable)
            {
                // Each element is its own length-delimited field 2. StartSubItem opens the nested
                // block, the item Write fills it and EndSubItem closes it with its length. The
                // three calls must stay paired in this order, or the length prefix is left
                // unresolved.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                // The element itself is handed to StartSubItem, so the writer can track that
                // instance while its body is being written.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // OpResult is written after the array, following tag order: 1, then 2, then 3.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer Read(SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // The same scratch locals as in the catalog item reader; rawValue serves only the OpResult
        // field here.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    {
                        // Arrays cannot grow, so incoming elements are gathered in a list and then
                        // merged with the existing array into a new array.
                        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] old = container.MinesTable;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer>();
                        // The current tag is saved so that TryReadFieldHeader consumes the next
                        // header only when it repeats this same tag; a different tag is left for
                        // the outer loop.
                        int field = reader.FieldNumber;
                        do
                        {
                            // Each element is read inside its own sub-item bounds. Passing null
                            // makes the catalog item Read create a new TbCatalogItemContainer for
                            // every element, so elements never share an instance.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Merge example: an existing array of 2 and 3 new elements give a 5-slot
                        // array, with the old items at 0 and 1 and the new ones at 2 to 4. A
                        // later, non-adjacent run of field 2 re-enters this case and appends
                        // again.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] merged = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // The property is replaced with the merged array in every pass through
                        // this case, even when there was no old array to keep.
                        container.MinesTable = merged;
                    }
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 9 of TbBuiltContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out, but Position has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TbBuiltContainer keeps the zero-skip rule for Amount and the two ids, so an Amount of 0
        // looks the same as a missing Amount to the receiver.
        int amount = container.Amount;
        if (amount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(amount, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // The OpResult switch here copies the one in the catalog writer, value for value; the
        // OpResult readers in this class all map codes 0 to 3 back the same way.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Position is written unconditionally, with no default test, so field 4 appears in every
        // built entry even when the position holds only zeros.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            // null is passed as the instance, so no object is handed to the writer for tracking
            // while the IntVector2 body is written by its own Write overload.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        SollaRix.Services.Enums.ResourceTypes resourceType = container.ResourceType;
        if ((int)resourceType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            switch (resourceType)
            {
                case SollaRix.Services.Enums.ResourceTypes.Gold:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Mana:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Gems:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.ResourceTypes.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, resourceType);
                    break;
            }
        }
        // Rotation is a byte sent as a varint. 0 is skipped and 1 to 255 each go out; values up to
        // 127 take one varint byte and 128 to 255 take two.
        byte rotation = container.Rotation;
        if (rotation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
        }
        // TbType uses the same fourteen codes as the catalog item's TowerBuildingType, so a
        // catalog item and a built entry of the same kind carry the same number.
        SollaRix.Services.Enums.TowerBuildings.TbTypes tbType = container.TbType;
        if ((int)tbType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            switch (tbType)
            {
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Building:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, tbType);
                    break;
            }
        }
        // The client and server ids are separate fields 8 and 9; each is left out when 0, so a
        // receiver sees only the ids that have been assigned.
        int towerBuildingClientId = container.TowerBuildingClientId;
        if (towerBuildingClientId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingClientId, writer);
        }
        int towerBuildingServerId = container.TowerBuildingServerId;
        if (towerBuildingServerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingServerId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer Read(SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // rawValue is shared by the three enum fields 3, 5 and 7, and text by DebugMessage only.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Amount = reader.ReadInt32();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    {
                        // The current Position is passed into the IntVector2 Read and the result
                        // assigned back, so a repeated field 4 is read on top of the value left by
                        // the previous occurrence rather than replacing it from scratch.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 5:
                    // ResourceTypes code 0 has no case and throws here, as it does in the catalog
                    // reader. The writer never produces it, because the member with value 0 is
                    // skipped and the named codes start at 1.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Gold;
                            break;
                        case 2:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Mana;
                            break;
                        case 3:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Gems;
                            break;
                        case 4:
                            container.ResourceType = SollaRix.Services.Enums.ResourceTypes.Unknown;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.ResourceTypes), rawValue);
                            break;
                    }
                    continue;
                case 6:
                    // ReadByte takes the varint that WriteByte sent; Rotation is left untouched
                    // when field 6 was absent, that is when it was 0 on the sending side.
                    container.Rotation = reader.ReadByte();
                    continue;
                case 7:
                    // Same fourteen TbTypes codes as field 30 of the catalog reader; an unknown
                    // code throws and stops the read.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine;
                            break;
                        case 2:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine;
                            break;
                        case 3:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile;
                            break;
                        case 4:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage;
                            break;
                        case 5:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage;
                            break;
                        case 6:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap;
                            break;
                        case 7:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Building;
                            break;
                        case 8:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall;
                            break;
                        case 9:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge;
                            break;
                        case 10:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern;
                            break;
                        case 11:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder;
                            break;
                        case 12:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal;
                            break;
                        case 13:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile;
                            break;
                        case 14:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.TowerBuildings.TbTypes), rawValue);
                            break;
                    }
                    continue;
                // Fields 8 and 9 are plain Int32 assignments, so an id of 0 can only be set by an
                // explicit field, which this writer never sends.
                case 8:
                    container.TowerBuildingClientId = reader.ReadInt32();
                    continue;
                case 9:
                    container.TowerBuildingServerId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult and 3 TbBuiltContainers of TBBuiltListContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TBBuiltListContainer orders DebugMessage, OpResult and then the list, unlike the catalog
        // list container, which puts its list between the two; the tag numbers follow each type's
        // own order.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // TbBuiltContainers is a List; its elements go out in list order, each as a separate field
        // 3 sub-item, and the reader appends them back in that same order.
        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer> tbBuiltContainers = container.TbBuiltContainers;
        if (tbBuiltContainers != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer item in tbBuiltContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                // The element is passed to StartSubItem, as for the catalog items; its body comes
                // from the TbBuiltContainer Write above, which in turn nests Position as a further
                // sub-item.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer Read(SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 3:
                    {
                        // Unlike the array member of the catalog list, a List can be extended in
                        // place. If one already exists, new elements are appended to it directly;
                        // otherwise a new list is created.
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer> old = container.TbBuiltContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer>();
                        // The saved tag lets a run of consecutive field 3 entries be read in one
                        // pass of the do loop; each TryReadFieldHeader that matches adds one more
                        // element.
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes each element a newly created TbBuiltContainer, so
                            // two entries with equal content are still two instances in the list.
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter runs only when a new list was created. An existing list has
                        // already been modified in place, so assigning it again is skipped.
                        if (!object.ReferenceEquals(old, list)) container.TbBuiltContainers = list;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DamagedBuildingsClientIds, 2 DebugMessage and 3 OpResult of
    /// StructuresDamageListContainer in tag order. A null or zero value (for an enum, its 0) is
    /// left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Each id is written unpacked, with its own varint field 1 header. Ids 5 and 9, for
        // example, give two headers and two values, and an empty or null list writes nothing.
        System.Collections.Generic.List<int> damagedBuildingsClientIds = container.DamagedBuildingsClientIds;
        if (damagedBuildingsClientIds != null)
        {
            foreach (int item in damagedBuildingsClientIds)
            {
                // The header repeats per element; the writer never uses the packed form, although
                // the reader accepts it.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
            }
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer Read(SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The existing list, when there is one, receives new ids in place, so ids
                        // from a message are added after any ids the container already holds.
                        System.Collections.Generic.List<int> old = container.DamagedBuildingsClientIds;
                        System.Collections.Generic.List<int> list = old ?? new System.Collections.Generic.List<int>();
                        // Both repeated encodings are accepted. WireType.String means a packed
                        // block of varints; anything else means a single unpacked value. This
                        // handles the writer's unpacked form and a packed form from other senders.
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // HasSubValue reports whether another varint remains inside the packed
                            // block. For a block holding 5 and 9 the loop runs twice and then
                            // stops at the block's end.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            // EndSubItem must follow the loop so the reader leaves the packed
                            // block and resumes at the next field of the outer message.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // Unpacked run: the first value belongs to the header already read,
                            // and each following header with the same tag adds one more value. Ids
                            // 5 and 9 as two field 1 entries give two passes.
                            int field = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        // As with the other list members, the setter is called only when a new
                        // list was created here.
                        if (!object.ReferenceEquals(old, list)) container.DamagedBuildingsClientIds = list;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 10 of TBDevContainer in tag order. A null or zero value (for an enum, its
    /// 0) is left out, but Position has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TBDevContainer follows the same pattern as TbBuiltContainer: scalar fields are skipped
        // at their default, and Position is written unconditionally as field 7.
        int amount = container.Amount;
        if (amount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(amount, writer);
        }
        // Elapsed and remaining build time are separate TimeSpan fields 2 and 3. Each is left out
        // when zero, so a receiver cannot tell a zero span from an absent one.
        System.TimeSpan buildTimeElapsed = container.BuildTimeElapsed;
        if (buildTimeElapsed != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(buildTimeElapsed, writer);
        }
        System.TimeSpan buildTimeRemains = container.BuildTimeRemains;
        if (buildTimeRemains != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(buildTimeRemains, writer);
        }
        int clientId = container.ClientId;
        if (clientId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clientId, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Position goes out as field 7 in this type, not field 4 as in the built, dev-process and
        // move containers, because the tags follow each type's own field order.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        byte rotation = container.Rotation;
        if (rotation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
        }
        // TbOperations codes are Construction 1, Upgrade 2 and Nop 3. Here Nop has a nonzero code
        // and is written, unlike OperationResult's Nop, which maps to 0.
        SollaRix.Services.Enums.TowerBuildings.TbOperations tbOperation = container.TbOperation;
        if ((int)tbOperation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            switch (tbOperation)
            {
                case SollaRix.Services.Enums.TowerBuildings.TbOperations.Construction:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbOperations.Upgrade:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbOperations.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, tbOperation);
                    break;
            }
        }
        // TowerBuildingId is the last field, tag 10; like ClientId it is skipped at 0.
        int towerBuildingId = container.TowerBuildingId;
        if (towerBuildingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer Read(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // The scratch locals serve the two enum fields 6 and 9 and the DebugMessage field 5.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Amount = reader.ReadInt32();
                    continue;
                case 2:
                    // Both build times come back through BclHelpers.ReadTimeSpan, matching the
                    // nested layout WriteTimeSpan produced.
                    container.BuildTimeElapsed = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 3:
                    container.BuildTimeRemains = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 4:
                    container.ClientId = reader.ReadInt32();
                    continue;
                case 5:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 6:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 7:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // As in the built reader, the current Position is fed into the IntVector2
                        // Read and the result stored back.
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 8:
                    container.Rotation = reader.ReadByte();
                    continue;
                case 9:
                    // A 0 on the wire has no case here and throws. The writer never sends it,
                    // because the TbOperations codes start at 1 and the member with value 0 is
                    // skipped.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.TbOperation = SollaRix.Services.Enums.TowerBuildings.TbOperations.Construction;
                            break;
                        case 2:
                            container.TbOperation = SollaRix.Services.Enums.TowerBuildings.TbOperations.Upgrade;
                            break;
                        case 3:
                            container.TbOperation = SollaRix.Services.Enums.TowerBuildings.TbOperations.Nop;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.TowerBuildings.TbOperations), rawValue);
                            break;
                    }
                    continue;
                case 10:
                    container.TowerBuildingId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult and 3 TbDevContainers of TBDevListContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TBDevListContainer uses the same field order as TBBuiltListContainer: DebugMessage,
        // OpResult, then the list as field 3.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Each TBDevContainer goes out as its own field 3 sub-item, in list order, through the
        // TBDevContainer Write above.
        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer> tbDevContainers = container.TbDevContainers;
        if (tbDevContainers != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer item in tbDevContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer Read(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // Scratch locals as in the other list readers; only OpResult uses rawValue.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 3:
                    {
                        // An existing TbDevContainers list is extended in place; a new one is
                        // created only when the property is null.
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer> old = container.TbDevContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A null first argument makes each element a new TBDevContainer, read
                            // inside its own sub-item bounds.
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter is skipped when the elements went into the list the container
                        // already held.
                        if (!object.ReferenceEquals(old, list)) container.TbDevContainers = list;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of TBDevProccesContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out, but Position has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TBDevProccesContainer is a six-field variant carrying TowerBuildingCatalogId in place of
        // the build times and operation, with Position again written unconditionally as field 4.
        int clientId = container.ClientId;
        if (clientId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clientId, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Written unconditionally with a null instance, like the other Position fields in this
        // class.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        byte rotation = container.Rotation;
        if (rotation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
        }
        // TowerBuildingCatalogId is field 6 and is left out at 0, so a catalog id of 0 never
        // reaches the receiver.
        int towerBuildingCatalogId = container.TowerBuildingCatalogId;
        if (towerBuildingCatalogId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingCatalogId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer Read(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // Scratch locals for this reader; rawValue serves only OpResult.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.ClientId = reader.ReadInt32();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    {
                        // StartSubItem bounds the IntVector2 body, so its Read stops at the end of
                        // field 4 and does not consume the fields that follow it.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 5:
                    // Rotation comes back as a byte; when field 5 was absent the property keeps
                    // its current value.
                    container.Rotation = reader.ReadByte();
                    continue;
                case 6:
                    container.TowerBuildingCatalogId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of TBMoveContainer in tag order. A null or zero value (for an enum, its
    /// 0) is left out, but Position has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TBMoveContainer has the same first five tags as TBDevProccesContainer, without the
        // catalog id.
        int clientId = container.ClientId;
        if (clientId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clientId, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Position is written unconditionally as field 4, with a null instance for the sub-item.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        byte rotation = container.Rotation;
        if (rotation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer Read(SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // Scratch locals for this reader; rawValue serves only OpResult.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.ClientId = reader.ReadInt32();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    {
                        // The existing Position is passed in and the result assigned back, as in
                        // the other Position readers.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 5:
                    container.Rotation = reader.ReadByte();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of TbMultiDevProcessContainer in tag order. A null or zero value (for
    /// an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TbMultiDevProcessContainer carries two lists of different element types under separate
        // tags, 4 for moves and 5 for dev processes, so they are told apart by tag and not by
        // content.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // ReplenishMissingResources is written only when true, as with every bool in this class.
        bool replenishMissingResources = container.ReplenishMissingResources;
        if (replenishMissingResources)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(replenishMissingResources, writer);
        }
        // Every move entry is nested as a field 4 sub-item through the TBMoveContainer Write; null
        // or empty lists write nothing.
        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer> tBMoveContainers = container.TBMoveContainers;
        if (tBMoveContainers != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer item in tBMoveContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Dev-process entries follow as field 5 sub-items, after all move entries, because the
        // writer completes one list before starting the next.
        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer> tbDevProccesContainers = container.TbDevProccesContainers;
        if (tbDevProccesContainers != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer item in tbDevProccesContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer Read(SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // Scratch locals; rawValue serves only OpResult.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 3:
                    // ReadBoolean restores the flag; absent means false was sent or the field was
                    // never set.
                    container.ReplenishMissingResources = reader.ReadBoolean();
                    continue;
                case 4:
                    {
                        // Moves are appended to an existing TBMoveContainers list in place, or to
                        // a new one when the property is null.
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer> old = container.TBMoveContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each move is a new TBMoveContainer read inside its own sub-item
                            // bounds.
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter runs only for a newly created list.
                        if (!object.ReferenceEquals(old, list)) container.TBMoveContainers = list;
                    }
                    continue;
                case 5:
                    {
                        // Dev-process entries go into TbDevProccesContainers by the same
                        // append-or-create rule. Because moves and processes have their own tags,
                        // interleaving them on the wire still sorts each entry into the right
                        // list.
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer> old = container.TbDevProccesContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is a new TBDevProccesContainer from the reader above.
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter runs only for a newly created list.
                        if (!object.ReferenceEquals(old, list)) container.TbDevProccesContainers = list;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage and 2 OpResult of TbStateEntry in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry container, global::ProtoBuf.ProtoWriter writer)
    {
        // TbStateEntry carries only DebugMessage and OpResult; a fresh entry with a null message
        // and the zero-valued OpResult member writes no bytes at all.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry Read(SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // With both fields absent, the loop ends at once and the fallback after it creates an
        // empty entry.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Codes 0 to 3 map to Nop, Ok, Error and Warning; any other code throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage and 2 OpResult of TbStatesInfo in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo container, global::ProtoBuf.ProtoWriter writer)
    {
        // TbStatesInfo has the same two fields and tags as TbStateEntry, so the bytes of the two
        // types are interchangeable; only the Read overload called decides which type comes back.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo Read(SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // As for TbStateEntry, an empty payload ends the loop immediately and yields a new
        // TbStatesInfo.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Same OperationResult mapping as every other reader in this class.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
#pragma warning restore 1591, 0612, 3021
