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
        if (a == OperationTypes.Ping)
        {
            ProtoWriter.WriteInt32(0, b);
            return;
        }
        if (a == OperationTypes.Identity)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == OperationTypes.Map)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == OperationTypes.OpponentElection)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == OperationTypes.Chat)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        if (a == OperationTypes.Environment)
        {
            ProtoWriter.WriteInt32(5, b);
            return;
        }
        if (a == OperationTypes.GetMinesTable)
        {
            ProtoWriter.WriteInt32(6, b);
            return;
        }
        if (a == OperationTypes.BuildProcess)
        {
            ProtoWriter.WriteInt32(7, b);
            return;
        }
        if (a == OperationTypes.Sequences)
        {
            ProtoWriter.WriteInt32(8, b);
            return;
        }
        if (a == OperationTypes.Champions)
        {
            ProtoWriter.WriteInt32(9, b);
            return;
        }
        if (a == OperationTypes.Raid)
        {
            ProtoWriter.WriteInt32(10, b);
            return;
        }
        if (a == OperationTypes.BoostProcess)
        {
            ProtoWriter.WriteInt32(11, b);
            return;
        }
        if (a == OperationTypes.References)
        {
            ProtoWriter.WriteInt32(12, b);
            return;
        }
        if (a == OperationTypes.Gems)
        {
            ProtoWriter.WriteInt32(13, b);
            return;
        }
        if (a == OperationTypes.Shield)
        {
            ProtoWriter.WriteInt32(14, b);
            return;
        }
        if (a == OperationTypes.LeaderBoards)
        {
            ProtoWriter.WriteInt32(15, b);
            return;
        }
        if (a == OperationTypes.Events)
        {
            ProtoWriter.WriteInt32(16, b);
            return;
        }
        if (a == OperationTypes.Inapp)
        {
            ProtoWriter.WriteInt32(17, b);
            return;
        }
        if (a == OperationTypes.GetEncryptionConfig)
        {
            ProtoWriter.WriteInt32(18, b);
            return;
        }
        if (a == OperationTypes.GetRepository)
        {
            ProtoWriter.WriteInt32(19, b);
            return;
        }
        if (a == OperationTypes.Debug)
        {
            // Debug sits apart at 255, leaving 20 to 254 unassigned. As a varint, 255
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
            operationTypes = OperationTypes.Ping;
        }
        else if (num == 1)
        {
            operationTypes = OperationTypes.Identity;
        }
        else if (num == 2)
        {
            operationTypes = OperationTypes.Map;
        }
        else if (num == 3)
        {
            operationTypes = OperationTypes.OpponentElection;
        }
        else if (num == 4)
        {
            operationTypes = OperationTypes.Chat;
        }
        else if (num == 5)
        {
            operationTypes = OperationTypes.Environment;
        }
        else if (num == 6)
        {
            operationTypes = OperationTypes.GetMinesTable;
        }
        else if (num == 7)
        {
            operationTypes = OperationTypes.BuildProcess;
        }
        else if (num == 8)
        {
            operationTypes = OperationTypes.Sequences;
        }
        else if (num == 9)
        {
            operationTypes = OperationTypes.Champions;
        }
        else if (num == 10)
        {
            operationTypes = OperationTypes.Raid;
        }
        else if (num == 11)
        {
            operationTypes = OperationTypes.BoostProcess;
        }
        else if (num == 12)
        {
            operationTypes = OperationTypes.References;
        }
        else if (num == 13)
        {
            operationTypes = OperationTypes.Gems;
        }
        else if (num == 14)
        {
            operationTypes = OperationTypes.Shield;
        }
        else if (num == 15)
        {
            operationTypes = OperationTypes.LeaderBoards;
        }
        else if (num == 16)
        {
            operationTypes = OperationTypes.Events;
        }
        else if (num == 17)
        {
            operationTypes = OperationTypes.Inapp;
        }
        else if (num == 18)
        {
            operationTypes = OperationTypes.GetEncryptionConfig;
        }
        else if (num == 19)
        {
            operationTypes = OperationTypes.GetRepository;
        }
        else if (num == 255)
        {
            operationTypes = OperationTypes.Debug;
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
        // The header is written even for Tutorial, so the zero value still costs two bytes (0x08 0x00)
        // rather than being omitted.
        if (a == RaidClass.Tutorial)
        {
            ProtoWriter.WriteInt32(0, b);
            return;
        }
        if (a == RaidClass.Pvp)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == RaidClass.Pve)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == RaidClass.Own)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == RaidClass.Replay)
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
            raidClass = RaidClass.Tutorial;
        }
        else if (num == 1)
        {
            raidClass = RaidClass.Pvp;
        }
        else if (num == 2)
        {
            raidClass = RaidClass.Pve;
        }
        else if (num == 3)
        {
            raidClass = RaidClass.Own;
        }
        else if (num == 4)
        {
            raidClass = RaidClass.Replay;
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
        if (a == TbTypes.GoldMine)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == TbTypes.ManaMine)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == TbTypes.StraightTile)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == TbTypes.GoldStorage)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        if (a == TbTypes.ManaStorage)
        {
            ProtoWriter.WriteInt32(5, b);
            return;
        }
        if (a == TbTypes.Trap)
        {
            ProtoWriter.WriteInt32(6, b);
            return;
        }
        if (a == TbTypes.Building)
        {
            ProtoWriter.WriteInt32(7, b);
            return;
        }
        if (a == TbTypes.TownHall)
        {
            ProtoWriter.WriteInt32(8, b);
            return;
        }
        if (a == TbTypes.Forge)
        {
            ProtoWriter.WriteInt32(9, b);
            return;
        }
        if (a == TbTypes.Tavern)
        {
            ProtoWriter.WriteInt32(10, b);
            return;
        }
        if (a == TbTypes.HutBuilder)
        {
            ProtoWriter.WriteInt32(11, b);
            return;
        }
        if (a == TbTypes.Portal)
        {
            ProtoWriter.WriteInt32(12, b);
            return;
        }
        if (a == TbTypes.LTurnTile)
        {
            ProtoWriter.WriteInt32(13, b);
            return;
        }
        if (a == TbTypes.TTurnTile)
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
            tbTypes = TbTypes.GoldMine;
        }
        else if (num == 2)
        {
            tbTypes = TbTypes.ManaMine;
        }
        else if (num == 3)
        {
            tbTypes = TbTypes.StraightTile;
        }
        else if (num == 4)
        {
            tbTypes = TbTypes.GoldStorage;
        }
        else if (num == 5)
        {
            tbTypes = TbTypes.ManaStorage;
        }
        else if (num == 6)
        {
            tbTypes = TbTypes.Trap;
        }
        else if (num == 7)
        {
            tbTypes = TbTypes.Building;
        }
        else if (num == 8)
        {
            tbTypes = TbTypes.TownHall;
        }
        else if (num == 9)
        {
            tbTypes = TbTypes.Forge;
        }
        else if (num == 10)
        {
            tbTypes = TbTypes.Tavern;
        }
        else if (num == 11)
        {
            tbTypes = TbTypes.HutBuilder;
        }
        else if (num == 12)
        {
            tbTypes = TbTypes.Portal;
        }
        else if (num == 13)
        {
            tbTypes = TbTypes.LTurnTile;
        }
        else if (num == 14)
        {
            tbTypes = TbTypes.TTurnTile;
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
        if (a == TbOperations.Construction)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == TbOperations.Upgrade)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == TbOperations.Nop)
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
            tbOperations = TbOperations.Construction;
        }
        else if (num == 2)
        {
            tbOperations = TbOperations.Upgrade;
        }
        else if (num == 3)
        {
            tbOperations = TbOperations.Nop;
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
        if (a == TbDevelopResultTypes.Success)
        {
            ProtoWriter.WriteInt32(1, b);
            return;
        }
        if (a == TbDevelopResultTypes.NotEnoughResources)
        {
            ProtoWriter.WriteInt32(2, b);
            return;
        }
        if (a == TbDevelopResultTypes.IdError)
        {
            ProtoWriter.WriteInt32(3, b);
            return;
        }
        if (a == TbDevelopResultTypes.NotEnoughHatBuilder)
        {
            ProtoWriter.WriteInt32(4, b);
            return;
        }
        if (a == TbDevelopResultTypes.ThereAreNoAvailableStructuresInSequences)
        {
            ProtoWriter.WriteInt32(5, b);
            return;
        }
        if (a == TbDevelopResultTypes.Canceled)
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
            tbDevelopResultTypes = TbDevelopResultTypes.Success;
        }
        else if (num == 2)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.NotEnoughResources;
        }
        else if (num == 3)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.IdError;
        }
        else if (num == 4)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.NotEnoughHatBuilder;
        }
        else if (num == 5)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.ThereAreNoAvailableStructuresInSequences;
        }
        else if (num == 6)
        {
            tbDevelopResultTypes = TbDevelopResultTypes.Canceled;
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
