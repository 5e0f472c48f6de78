/*
 * Converts five enums to fixed protobuf numbers and back, and handles two container interfaces, as
 * part of a protobuf-net TypeModel. Each Write overload emits field 1 as a varint header and then
 * the mapped number. The matching Read takes only the number, so a caller must already have
 * consumed that header before calling Read. Both directions compare named members one by one
 * rather than casting, so the wire numbers stay fixed whatever underlying values the enums have.
 * The two interface overloads carry no fields of their own, and GetKeyImpl answers type-key
 * lookups from the knownTypes table.
 */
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
    private static void Write(OperationTypes value, ProtoWriter writer)
    {
        // Every value goes out as field 1 with varint wire type, so the header byte is (1 << 3) |
        // 0 = 0x08. The numbers written below are the wire contract shared with the matching Read.
        // Renumbering or reusing one changes what the other side decodes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Each member is checked in turn, and each branch returns right after writing its number,
        // so at most one number follows the header. For example, Chat writes 4, giving the bytes
        // 0x08 0x04.
        if (value == OperationTypes.Ping)
        {
            ProtoWriter.WriteInt32(0, writer);
            return;
        }
        if (value == OperationTypes.Identity)
        {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (value == OperationTypes.Map)
        {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        if (value == OperationTypes.OpponentElection)
        {
            ProtoWriter.WriteInt32(3, writer);
            return;
        }
        if (value == OperationTypes.Chat)
        {
            ProtoWriter.WriteInt32(4, writer);
            return;
        }
        if (value == OperationTypes.Environment)
        {
            ProtoWriter.WriteInt32(5, writer);
            return;
        }
        if (value == OperationTypes.GetMinesTable)
        {
            ProtoWriter.WriteInt32(6, writer);
            return;
        }
        if (value == OperationTypes.BuildProcess)
        {
            ProtoWriter.WriteInt32(7, writer);
            return;
        }
        if (value == OperationTypes.Sequences)
        {
            ProtoWriter.WriteInt32(8, writer);
            return;
        }
        if (value == OperationTypes.Champions)
        {
            ProtoWriter.WriteInt32(9, writer);
            return;
        }
        if (value == OperationTypes.Raid)
        {
            ProtoWriter.WriteInt32(10, writer);
            return;
        }
        if (value == OperationTypes.BoostProcess)
        {
            ProtoWriter.WriteInt32(11, writer);
            return;
        }
        if (value == OperationTypes.References)
        {
            ProtoWriter.WriteInt32(12, writer);
            return;
        }
        if (value == OperationTypes.Gems)
        {
            ProtoWriter.WriteInt32(13, writer);
            return;
        }
        if (value == OperationTypes.Shield)
        {
            ProtoWriter.WriteInt32(14, writer);
            return;
        }
        if (value == OperationTypes.LeaderBoards)
        {
            ProtoWriter.WriteInt32(15, writer);
            return;
        }
        if (value == OperationTypes.Events)
        {
            ProtoWriter.WriteInt32(16, writer);
            return;
        }
        if (value == OperationTypes.Inapp)
        {
            ProtoWriter.WriteInt32(17, writer);
            return;
        }
        if (value == OperationTypes.GetEncryptionConfig)
        {
            ProtoWriter.WriteInt32(18, writer);
            return;
        }
        // GetRepository closes the contiguous run of codes. A member added to the enum needs its
        // own branch here and in Read, or writing it ends in ThrowEnumException.
        if (value == OperationTypes.GetRepository)
        {
            ProtoWriter.WriteInt32(19, writer);
            return;
        }
        if (value == OperationTypes.Debug)
        {
            // Debug sits apart at 255, leaving 20 to 254 unassigned. As a varint, 255
            // needs two bytes (0xFF 0x01), so this message is 0x08 0xFF 0x01. Codes 0 to 19 take
            // two bytes in total.
            ProtoWriter.WriteInt32(255, writer);
            return;
        }
        // This is reached for any enum value without a mapping; the field header has already been
        // written when this throws.
        ProtoWriter.ThrowEnumException(writer, value);
    }

    /// <summary>
    /// The result comes only from the varint that follows the already consumed header. For example,
    /// the single byte 0x0C decodes to 12 and returns References, while 0x14 decodes to 20, falls
    /// through every test and throws.
    /// </summary>
    private static OperationTypes Read(OperationTypes value, ProtoReader reader)
    {
        // The default value only satisfies definite assignment; the unknown-number branch throws
        // rather than returning it.
        OperationTypes operationTypes = default;
        // Only the exact numbers mapped below are accepted. Anything else ends in
        // ThrowEnumException, including a negative value or a number in the gap between 19 and
        // 255.
        int num = reader.ReadInt32();
        // The chain tests equality only, so the order of the tests does not change which member is
        // chosen.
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
            // The bytes 0xFF 0x01 decode to 255 and land here. No range check is involved, so the
            // gap below 255 stays unassigned.
            operationTypes = OperationTypes.Debug;
        }
        else
        {
            reader.ThrowEnumException(typeof(OperationTypes), num);
        }
        return operationTypes;
    }

    /// <summary>
    /// Raid class codes run 0 to 4. Replay, for example, goes out as 0x08 0x04, and an unmapped
    /// member throws after the header has been written.
    /// </summary>
    private static void Write(RaidClass value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // The header is written even for Tutorial, so the zero value still costs two bytes (0x08 0x00)
        // rather than being omitted.
        if (value == RaidClass.Tutorial)
        {
            ProtoWriter.WriteInt32(0, writer);
            return;
        }
        if (value == RaidClass.Pvp)
        {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (value == RaidClass.Pve)
        {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        if (value == RaidClass.Own)
        {
            ProtoWriter.WriteInt32(3, writer);
            return;
        }
        if (value == RaidClass.Replay)
        {
            ProtoWriter.WriteInt32(4, writer);
            return;
        }
        ProtoWriter.ThrowEnumException(writer, value);
    }

    /// <summary>
    /// Exactly 0 to 4 are accepted. A 5, or a negative number read from a ten-byte varint, reaches
    /// the else branch and throws.
    /// </summary>
    private static RaidClass Read(RaidClass value, ProtoReader reader)
    {
        RaidClass raidClass = default;
        int num = reader.ReadInt32();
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
            reader.ThrowEnumException(typeof(RaidClass), num);
        }
        return raidClass;
    }

    /// <summary>
    /// Fourteen building types map to 1 to 14, and each of those numbers fits in one varint byte.
    /// Every successful write here is therefore two bytes long; TTurnTile, for example, is 0x08
    /// 0x0E.
    /// </summary>
    private static void Write(TbTypes value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Tower building codes start at 1; no member is written as 0.
        if (value == TbTypes.GoldMine)
        {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (value == TbTypes.ManaMine)
        {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        if (value == TbTypes.StraightTile)
        {
            ProtoWriter.WriteInt32(3, writer);
            return;
        }
        if (value == TbTypes.GoldStorage)
        {
            ProtoWriter.WriteInt32(4, writer);
            return;
        }
        if (value == TbTypes.ManaStorage)
        {
            ProtoWriter.WriteInt32(5, writer);
            return;
        }
        if (value == TbTypes.Trap)
        {
            ProtoWriter.WriteInt32(6, writer);
            return;
        }
        if (value == TbTypes.Building)
        {
            ProtoWriter.WriteInt32(7, writer);
            return;
        }
        if (value == TbTypes.TownHall)
        {
            ProtoWriter.WriteInt32(8, writer);
            return;
        }
        if (value == TbTypes.Forge)
        {
            ProtoWriter.WriteInt32(9, writer);
            return;
        }
        if (value == TbTypes.Tavern)
        {
            ProtoWriter.WriteInt32(10, writer);
            return;
        }
        if (value == TbTypes.HutBuilder)
        {
            ProtoWriter.WriteInt32(11, writer);
            return;
        }
        if (value == TbTypes.Portal)
        {
            ProtoWriter.WriteInt32(12, writer);
            return;
        }
        // The two turn tiles take 13 and 14, after Portal, while StraightTile is at 3, so the tile
        // kinds are not contiguous on the wire.
        if (value == TbTypes.LTurnTile)
        {
            ProtoWriter.WriteInt32(13, writer);
            return;
        }
        if (value == TbTypes.TTurnTile)
        {
            ProtoWriter.WriteInt32(14, writer);
            return;
        }
        ProtoWriter.ThrowEnumException(writer, value);
    }

    /// <summary>
    /// Mirrors the writer, with each of wire values 1 to 14 giving one building type. For example,
    /// 8 gives TownHall and 12 gives Portal.
    /// </summary>
    private static TbTypes Read(TbTypes value, ProtoReader reader)
    {
        TbTypes tbTypes = default;
        int num = reader.ReadInt32();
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
            reader.ThrowEnumException(typeof(TbTypes), num);
        }
        return tbTypes;
    }

    /// <summary>
    /// Nop is sent explicitly as 0x08 0x03 rather than being left out of the message.
    /// </summary>
    private static void Write(TbOperations value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Codes run 1 to 3, with 0 unmapped in both directions.
        if (value == TbOperations.Construction)
        {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (value == TbOperations.Upgrade)
        {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        if (value == TbOperations.Nop)
        {
            ProtoWriter.WriteInt32(3, writer);
            return;
        }
        ProtoWriter.ThrowEnumException(writer, value);
    }

    /// <summary>
    /// Because 0 is rejected, a peer cannot send an operation without one of the three codes. A 3
    /// returns Nop.
    /// </summary>
    private static TbOperations Read(TbOperations value, ProtoReader reader)
    {
        TbOperations tbOperations = default;
        int num = reader.ReadInt32();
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
            reader.ThrowEnumException(typeof(TbOperations), num);
        }
        return tbOperations;
    }

    /// <summary>
    /// Six results map to 1 to 6: Success becomes 0x08 0x01 and Canceled becomes 0x08 0x06.
    /// </summary>
    private static void Write(TbDevelopResultTypes value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Result codes run 1 to 6; 0 is not a valid result on the wire.
        if (value == TbDevelopResultTypes.Success)
        {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (value == TbDevelopResultTypes.NotEnoughResources)
        {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        if (value == TbDevelopResultTypes.IdError)
        {
            ProtoWriter.WriteInt32(3, writer);
            return;
        }
        if (value == TbDevelopResultTypes.NotEnoughHatBuilder)
        {
            ProtoWriter.WriteInt32(4, writer);
            return;
        }
        if (value == TbDevelopResultTypes.ThereAreNoAvailableStructuresInSequences)
        {
            ProtoWriter.WriteInt32(5, writer);
            return;
        }
        if (value == TbDevelopResultTypes.Canceled)
        {
            ProtoWriter.WriteInt32(6, writer);
            return;
        }
        ProtoWriter.ThrowEnumException(writer, value);
    }

    /// <summary>
    /// Mirrors the writer. A 0 or a 7 read here throws, so both sides must share the same six
    /// codes.
    /// </summary>
    private static TbDevelopResultTypes Read(TbDevelopResultTypes value, ProtoReader reader)
    {
        TbDevelopResultTypes tbDevelopResultTypes = default;
        int num = reader.ReadInt32();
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
            reader.ThrowEnumException(typeof(TbDevelopResultTypes), num);
        }
        return tbDevelopResultTypes;
    }

    private static void Write(ITrapDataContainer obj, ProtoWriter writer)
    {
        // Nothing is written for this container. Only an instance whose runtime type is exactly
        // the declared interface passes; every other runtime type raises an unexpected-subtype
        // error. A null argument fails at GetType.
        if (obj.GetType() != typeof(ITrapDataContainer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ITrapDataContainer), obj.GetType());
        }
    }

    /// <summary>
    /// When an instance is passed in, that same instance is returned. The loop only moves the
    /// reader past the content of this sub-message.
    /// </summary>
    private static ITrapDataContainer Read(ITrapDataContainer obj, ProtoReader reader)
    {
        int num;
        // Every incoming field is skipped, so an existing instance comes back unchanged and the
        // field content is discarded.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // With no instance supplied, none can be created for the interface type, so the first
            // field raises an error.
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(ITrapDataContainer));
                obj = null;
            }
            // SkipField uses the wire type from the header just read to consume exactly that
            // field's payload, so the next ReadFieldHeader starts on a real header.
            reader.SkipField();
        }
        // This also covers an empty message, where the loop never runs: a null instance still
        // raises an error.
        if (obj == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(ITrapDataContainer));
            obj = null;
        }
        return obj;
    }

    private static void Write(IUltimateDataContainer obj, ProtoWriter writer)
    {
        // The same rule as the trap container applies: no fields are written, and the runtime type
        // must match the declared interface exactly.
        if (obj.GetType() != typeof(IUltimateDataContainer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(IUltimateDataContainer), obj.GetType());
        }
    }

    private static IUltimateDataContainer Read(IUltimateDataContainer obj, ProtoReader reader)
    {
        int num;
        // As with the trap container read, fields are skipped and a null instance cannot be
        // created.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IUltimateDataContainer));
                obj = null;
            }
            // Skipping keeps the reader aligned, so the enclosing message can go on reading past
            // this one.
            reader.SkipField();
        }
        if (obj == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(IUltimateDataContainer));
            obj = null;
        }
        return obj;
    }

    /// <summary>
    /// Answers the base model's question of which key a type has, using the knownTypes table. A
    /// type with no entry returns -1.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int value;
        // On a miss, TryGetValue leaves value at 0, which is why the miss case returns -1
        // explicitly rather than value.
        if (knownTypes.TryGetValue(type, out value))
        {
            return value;
        }
        // -1 tells the base model that this type has no key in knownTypes.
        return -1;
    }
}
