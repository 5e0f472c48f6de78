using ProtoBuf;
using ProtoBuf.Meta;
using System;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Enums.TowerBuildings;

public sealed partial class NetworkContainersSerializer : TypeModel
{
    // Static Methods
    private static void Write(OperationTypes a, ProtoWriter b)
    {
        // Every value goes out as field 1 with varint wire type, so the header byte is (1 << 3) |
        // 0 = 0x08. The numbers written below are the wire contract shared with the matching Read.
        // Renumbering or reusing one changes what the other side decodes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        if (a == OperationTypes.NONE)
        {
            ProtoWriter.WriteInt32(0, b);
            return;
        }
        if (a == OperationTypes.AUTHORISATION)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == OperationTypes.REGISTRATION)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == OperationTypes.REMOVE)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == OperationTypes.LINK_ACCOUNT)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        if (a == OperationTypes.LOAD)
        {
            ProtoWriter.WriteInt32(5, b);
            return;
        }
        if (a == OperationTypes.SET_PROFILE)
        {
            ProtoWriter.WriteInt32(6, b);
            return;
        }
        if (a == OperationTypes.GET_RAIDS)
        {
            ProtoWriter.WriteInt32(7, b);
            return;
        }
        if (a == OperationTypes.GET_RESOURCES)
        {
            ProtoWriter.WriteInt32(8, b);
            return;
        }
        if (a == OperationTypes.UPDATE_RESOURCES)
        {
            ProtoWriter.WriteInt32(9, b);
            return;
        }
        if (a == OperationTypes.GET_BUILDINGS)
        {
            ProtoWriter.WriteInt32(10, b);
            return;
        }
        if (a == OperationTypes.GET_SERIES)
        {
            ProtoWriter.WriteInt32(11, b);
            return;
        }
        if (a == OperationTypes.UPDATE_SERIES)
        {
            ProtoWriter.WriteInt32(12, b);
            return;
        }
        if (a == OperationTypes.GET_BOOSTS)
        {
            ProtoWriter.WriteInt32(13, b);
            return;
        }
        if (a == OperationTypes.PLANT_TRAP)
        {
            ProtoWriter.WriteInt32(14, b);
            return;
        }
        if (a == OperationTypes.TRAP_DONATE)
        {
            ProtoWriter.WriteInt32(15, b);
            return;
        }
        if (a == OperationTypes.GET_RESOURCE_HELPS)
        {
            ProtoWriter.WriteInt32(16, b);
            return;
        }
        if (a == OperationTypes.DONATE_RESOURCE)
        {
            ProtoWriter.WriteInt32(17, b);
            return;
        }
        if (a == OperationTypes.DONATE_RESOURCE_ADV)
        {
            ProtoWriter.WriteInt32(18, b);
            return;
        }
        if (a == OperationTypes.SYNCHRONIZE)
        {
            ProtoWriter.WriteInt32(19, b);
            return;
        }
        if (a == OperationTypes.GET_ERROR_INFO)
        {
            // GET_ERROR_INFO sits apart at 255, leaving 20 to 254 unassigned. As a varint, 255
            // needs two bytes (0xFF 0x01), so this message is 0x08 0xFF 0x01. Codes 0 to 19 take
            // two bytes in total.
            ProtoWriter.WriteInt32(255, b);
            return;
        }
        // This is reached for any enum value without a mapping; the field header has already been
        // written when this throws.
        ProtoWriter.ThrowEnumException(b, a);
    }

    private static OperationTypes Read(OperationTypes a, ProtoReader b)
    {
        // The default value only satisfies definite assignment; the unknown-number branch throws
        // rather than returning it.
        OperationTypes operationTypes = default;
        // Only the exact numbers mapped below are accepted. Anything else ends in
        // ThrowEnumException, including a negative value or a number in the gap between 19 and
        // 255.
        int num = b.ReadInt32();
        if (num == 0)
        {
            operationTypes = OperationTypes.NONE;
        }
        else if (num == 1)
        {
            operationTypes = OperationTypes.AUTHORISATION;
        }
        else if (num == 2)
        {
            operationTypes = OperationTypes.REGISTRATION;
        }
        else if (num == 3)
        {
            operationTypes = OperationTypes.REMOVE;
        }
        else if (num == 4)
        {
            operationTypes = OperationTypes.LINK_ACCOUNT;
        }
        else if (num == 5)
        {
            operationTypes = OperationTypes.LOAD;
        }
        else if (num == 6)
        {
            operationTypes = OperationTypes.SET_PROFILE;
        }
        else if (num == 7)
        {
            operationTypes = OperationTypes.GET_RAIDS;
        }
        else if (num == 8)
        {
            operationTypes = OperationTypes.GET_RESOURCES;
        }
        else if (num == 9)
        {
            operationTypes = OperationTypes.UPDATE_RESOURCES;
        }
        else if (num == 10)
        {
            operationTypes = OperationTypes.GET_BUILDINGS;
        }
        else if (num == 11)
        {
            operationTypes = OperationTypes.GET_SERIES;
        }
        else if (num == 12)
        {
            operationTypes = OperationTypes.UPDATE_SERIES;
        }
        else if (num == 13)
        {
            operationTypes = OperationTypes.GET_BOOSTS;
        }
        else if (num == 14)
        {
            operationTypes = OperationTypes.PLANT_TRAP;
        }
        else if (num == 15)
        {
            operationTypes = OperationTypes.TRAP_DONATE;
        }
        else if (num == 16)
        {
            operationTypes = OperationTypes.GET_RESOURCE_HELPS;
        }
        else if (num == 17)
        {
            operationTypes = OperationTypes.DONATE_RESOURCE;
        }
        else if (num == 18)
        {
            operationTypes = OperationTypes.DONATE_RESOURCE_ADV;
        }
        else if (num == 19)
        {
            operationTypes = OperationTypes.SYNCHRONIZE;
        }
        else if (num == 255)
        {
            operationTypes = OperationTypes.GET_ERROR_INFO;
        }
        else
        {
            b.ThrowEnumException(typeof(OperationTypes), num);
        }
        return operationTypes;
    }

    private static void Write(RaidClass a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // The header is written even for GOLD, so the zero value still costs two bytes (0x08 0x00)
        // rather than being omitted.
        if (a == RaidClass.GOLD)
        {
            ProtoWriter.WriteInt32(0, b);
            return;
        }
        if (a == RaidClass.GOLD_GEM)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == RaidClass.DEMON)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == RaidClass.DEMON_GEM)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == RaidClass.GEM)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        ProtoWriter.ThrowEnumException(b, a);
    }

    private static RaidClass Read(RaidClass a, ProtoReader b)
    {
        RaidClass raidClass = default;
        int num = b.ReadInt32();
        if (num == 0)
        {
            raidClass = RaidClass.GOLD;
        }
        else if (num == 1)
        {
            raidClass = RaidClass.GOLD_GEM;
        }
        else if (num == 2)
        {
            raidClass = RaidClass.DEMON;
        }
        else if (num == 3)
        {
            raidClass = RaidClass.DEMON_GEM;
        }
        else if (num == 4)
        {
            raidClass = RaidClass.GEM;
        }
        else
        {
            b.ThrowEnumException(typeof(RaidClass), num);
        }
        return raidClass;
    }

    private static void Write(TbTypes a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // Tower building codes start at 1; no member is written as 0.
        if (a == TbTypes.WALL)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == TbTypes.TRAP_PLACE)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == TbTypes.CANNON)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == TbTypes.GUNNER)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        if (a == TbTypes.MAGE)
        {
            ProtoWriter.WriteInt32(5, b);
            return;
        }
        if (a == TbTypes.MORTAR)
        {
            ProtoWriter.WriteInt32(6, b);
            return;
        }
        if (a == TbTypes.LASER)
        {
            ProtoWriter.WriteInt32(7, b);
            return;
        }
        if (a == TbTypes.INFERNO)
        {
            ProtoWriter.WriteInt32(8, b);
            return;
        }
        if (a == TbTypes.MEDPACK)
        {
            ProtoWriter.WriteInt32(9, b);
            return;
        }
        if (a == TbTypes.SHIELD)
        {
            ProtoWriter.WriteInt32(10, b);
            return;
        }
        if (a == TbTypes.BOMB)
        {
            ProtoWriter.WriteInt32(11, b);
            return;
        }
        if (a == TbTypes.FIRE_CAMP)
        {
            ProtoWriter.WriteInt32(12, b);
            return;
        }
        if (a == TbTypes.CANNON_V2)
        {
            ProtoWriter.WriteInt32(13, b);
            return;
        }
        if (a == TbTypes.RADAR)
        {
            ProtoWriter.WriteInt32(14, b);
            return;
        }
        ProtoWriter.ThrowEnumException(b, a);
    }

    private static TbTypes Read(TbTypes a, ProtoReader b)
    {
        TbTypes tbTypes = default;
        int num = b.ReadInt32();
        // A 0 on the wire is rejected here, just like any number above 14.
        if (num == 1)
        {
            tbTypes = TbTypes.WALL;
        }
        else if (num == 2)
        {
            tbTypes = TbTypes.TRAP_PLACE;
        }
        else if (num == 3)
        {
            tbTypes = TbTypes.CANNON;
        }
        else if (num == 4)
        {
            tbTypes = TbTypes.GUNNER;
        }
        else if (num == 5)
        {
            tbTypes = TbTypes.MAGE;
        }
        else if (num == 6)
        {
            tbTypes = TbTypes.MORTAR;
        }
        else if (num == 7)
        {
            tbTypes = TbTypes.LASER;
        }
        else if (num == 8)
        {
            tbTypes = TbTypes.INFERNO;
        }
        else if (num == 9)
        {
            tbTypes = TbTypes.MEDPACK;
        }
        else if (num == 10)
        {
            tbTypes = TbTypes.SHIELD;
        }
        else if (num == 11)
        {
            tbTypes = TbTypes.BOMB;
        }
        else if (num == 12)
        {
            tbTypes = TbTypes.FIRE_CAMP;
        }
        else if (num == 13)
        {
            tbTypes = TbTypes.CANNON_V2;
        }
        else if (num == 14)
        {
            tbTypes = TbTypes.RADAR;
        }
        else
        {
            b.ThrowEnumException(typeof(TbTypes), num);
        }
        return tbTypes;
    }

    private static void Write(TbOperations a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // Codes run 1 to 3, with 0 unmapped in both directions.
        if (a == TbOperations.DEVELOP)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == TbOperations.STEP_UP)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == TbOperations.STEP_COMPLETE)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        ProtoWriter.ThrowEnumException(b, a);
    }

    private static TbOperations Read(TbOperations a, ProtoReader b)
    {
        TbOperations tbOperations = default;
        int num = b.ReadInt32();
        if (num == 1)
        {
            tbOperations = TbOperations.DEVELOP;
        }
        else if (num == 2)
        {
            tbOperations = TbOperations.STEP_UP;
        }
        else if (num == 3)
        {
            tbOperations = TbOperations.STEP_COMPLETE;
        }
        else
        {
            b.ThrowEnumException(typeof(TbOperations), num);
        }
        return tbOperations;
    }

    private static void Write(TbDevelopResultTypes a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // Result codes run 1 to 6; 0 is not a valid result on the wire.
        if (a == TbDevelopResultTypes.SUCCESS)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == TbDevelopResultTypes.ERROR_NOT_ENOUGH_RESOURCES)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == TbDevelopResultTypes.ERROR_ALREADY_MAX_LEVEL)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == TbDevelopResultTypes.ERROR_ALREADY_DEVELOPED)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        if (a == TbDevelopResultTypes.ERROR_TH_MAX_LEVEL)
        {
            ProtoWriter.WriteInt32(5, b);
            return;
        }
        if (a == TbDevelopResultTypes.ERROR_NO_WORKER)
        {
            ProtoWriter.WriteInt32(6, b);
            return;
        }
        ProtoWriter.ThrowEnumException(b, a);
    }

    private static TbDevelopResultTypes Read(TbDevelopResultTypes a, ProtoReader b)
    {
        TbDevelopResultTypes tbDevelopResultTypes = default;
        int num = b.ReadInt32();
        if (num == 1)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.SUCCESS;
        }
        else if (num == 2)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.ERROR_NOT_ENOUGH_RESOURCES;
        }
        else if (num == 3)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.ERROR_ALREADY_MAX_LEVEL;
        }
        else if (num == 4)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.ERROR_ALREADY_DEVELOPED;
        }
        else if (num == 5)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.ERROR_TH_MAX_LEVEL;
        }
        else if (num == 6)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.ERROR_NO_WORKER;
        }
        else
        {
            b.ThrowEnumException(typeof(TbDevelopResultTypes), num);
        }
        return tbDevelopResultTypes;
    }

    private static void Write(ITrapDataContainer a, ProtoWriter b)
    {
        // Nothing is written for this container. Only an instance whose runtime type is exactly
        // the declared interface passes; every other runtime type raises an unexpected-subtype
        // error. A null argument fails at GetType.
        if (a.GetType() != typeof(ITrapDataContainer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ITrapDataContainer), a.GetType());
        }
    }

    private static ITrapDataContainer Read(ITrapDataContainer a, ProtoReader b)
    {
        int num;
        // Every incoming field is skipped, so an existing instance comes back unchanged and the
        // field content is discarded.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            // With no instance supplied, none can be created for the interface type, so the first
            // field raises an error.
            if (a == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(ITrapDataContainer));
                a = null;
            }
            b.SkipField();
        }
        // This also covers an empty message, where the loop never runs: a null instance still
        // raises an error.
        if (a == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(ITrapDataContainer));
            a = null;
        }
        return a;
    }

    private static void Write(IUltimateDataContainer a, ProtoWriter b)
    {
        // The same rule as the trap container applies: no fields are written, and the runtime type
        // must match the declared interface exactly.
        if (a.GetType() != typeof(IUltimateDataContainer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(IUltimateDataContainer), a.GetType());
        }
    }

    private static IUltimateDataContainer Read(IUltimateDataContainer a, ProtoReader b)
    {
        int num;
        // As with the trap container read, fields are skipped and a null instance cannot be
        // created.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (a == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IUltimateDataContainer));
                a = null;
            }
            b.SkipField();
        }
        if (a == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(IUltimateDataContainer));
            a = null;
        }
        return a;
    }

    protected override int GetKeyImpl(Type a)
    {
        int value;
        if (knownTypes.TryGetValue(a, out value))
        {
            return value;
        }
        // -1 tells the base model that this type has no key in knownTypes.
        return -1;
    }
}
