using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the knownTypes entries that had none; this piece holds the replay commands,
/// chat and achievement containers, and the pieces CredentialsAndDebug, RaidReplay,
/// ReferencesAndStartup, TowerBuildings, Traps, Ultimates and MapFormatsAndEnums the rest.
/// They follow the layout
/// protobuf-net gives the 002 contracts: ImplicitFields.AllPublic numbers the public members in
/// ordinal order from 1, AllFields numbers the auto-property fields the same way, ProtoMember keeps
/// its tag, and a ProtoInclude marker comes before the base's own fields. As in the other pieces,
/// a null, zero or zero-valued enum is left out, repeated entries each get their own header, and
/// enums travel as their numeric value.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 ChampionType and 2 StartRun of ReplayRaidChangeChampionCommandContainer in
    /// tag order. These are only its own fields; they travel inside the marker field of
    /// ReplayRaidCommandContainerBase, whose Write adds the shared ones. A null or zero value (for
    /// an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // ChampionType is a string, so only null counts as unset here. An empty string is still
        // written as a zero-length value and read back as empty, while an absent field leaves the
        // receiver's member untouched.
        string championType = container.ChampionType;
        if (championType != null)
        {
            // The header packs tag and wire type into one varint key, (1 << 3) | 2 = 10. Wire type
            // String means a length-delimited value follows, here the UTF-8 bytes of the text.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(championType, writer);
        }
        // StartRun goes out only when true. A false value produces no bytes, and the reader then
        // keeps whatever its container already holds.
        bool startRun = container.StartRun;
        if (startRun)
        {
            // The key for tag 2 with wire type Variant is (2 << 3) | 0 = 16. WriteBoolean then
            // adds a single varint byte, so a true flag costs two bytes in all.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(startRun, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer Read(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        // ReadFieldHeader returns 0 when the current message, or the sub-message opened by the
        // caller's StartSubItem, has no more bytes. The loop therefore ends exactly at this
        // command's boundary and never consumes fields of the enclosing message.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The container is created only once a field is actually seen. A caller that passes an
            // existing instance gets its fields overwritten in place rather than getting a new
            // object, which is how merging into an already read command works.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer();
                // NoteObject registers the new instance with the reader before any of its fields
                // are read, which protobuf-net needs for its object tracking while nested values
                // are decoded.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // A null result leaves the current ChampionType in place. A field that is
                    // present but empty still assigns the empty string.
                    text = reader.ReadString();
                    if (text != null) container.ChampionType = text;
                    // continue ends this case and returns to the header loop, so no case falls
                    // through and nothing after the switch runs per field.
                    continue;
                case 2:
                    // The writer drops a false StartRun. A container filled by merging therefore
                    // keeps an earlier true value when a later message for it was sent with false.
                    container.StartRun = reader.ReadBoolean();
                    continue;
                default:
                    // An unknown tag is consumed according to its wire type and dropped. A sender
                    // with extra fields in this command still decodes here, but those fields are
                    // lost if the container is written out again.
                    reader.SkipField();
                    continue;
            }
        }
        // Reached when the message had no fields at all, such as an all-default command. Creating
        // the object here is what keeps the result non-null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// ReplayRaidExitCommandContainer has no fields of its own: the base's marker for it travels as
    /// an empty sub-message and still selects the type on read.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer container, global::ProtoBuf.ProtoWriter writer)
    {
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer Read(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                // No tag belongs to ReplayRaidExitCommandContainer, so every field that arrives
                // here, whatever its number, goes through SkipField and changes nothing on the
                // container.
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // The Write overload above emits nothing, so for its output the loop body never runs, and
        // this branch is the path that produces the instance.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes field 1 (CommandType) of ReplayRaidInputCommandContainer in tag order. These are only
    /// its own fields; they travel inside the marker field of ReplayRaidCommandContainerBase, whose
    /// Write adds the shared ones. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // CommandType is sent as a plain int32 varint. A value of 0 is dropped, a small positive
        // value such as 5 takes one byte after the key, and a negative value is sign-extended to a
        // ten-byte varint.
        int commandType = container.CommandType;
        if (commandType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(commandType, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer Read(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Any int32 is accepted, with no check against a list of commands. An absent
                    // tag means the sender had 0, but the member keeps whatever it already holds.
                    container.CommandType = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 PlayerId and 2 Result of ChatLoginResponseContainer in tag order. A null or
    /// zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.ChatLoginResponseContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // GetType compares the exact runtime type. An instance of a class derived from
        // ChatLoginResponseContainer is passed with its actual type to ThrowUnexpectedSubtype
        // before any field is written, because this writer knows only the fields declared below.
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatLoginResponseContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatLoginResponseContainer), container.GetType());
        }
        // A PlayerId of 0 is not sent, so on the wire it cannot be told apart from a response
        // whose sender never set the member.
        int playerId = container.PlayerId;
        if (playerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
        }
        SollaRix.Services.Chat.Containers.ChatLoginResult result = container.Result;
        // The guard tests the enum's underlying number, while the number actually written comes
        // from the switch below. For example, ErrorIncorrectVersion passes the guard and goes out
        // as 4.
        if ((int)result != 0)
        {
            // The mapped number goes out as an int32 varint, which is one byte for any of the wire
            // numbers 1 to 7.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (result)
            {
                case SollaRix.Services.Chat.Containers.ChatLoginResult.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.Success:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorDeviceNotFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorAlreadyExist:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorIncorrectVersion:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorUnknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorBanned:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Chat.Containers.ChatLoginResult.UnableToEnterRoom:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                default:
                    // A value made by casting an unlisted number, such as (ChatLoginResult)9,
                    // lands here. ThrowEnumException then raises an error naming the value instead
                    // of writing a number that the reader's table below does not accept.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.ChatLoginResponseContainer Read(SollaRix.Services.Chat.Containers.ChatLoginResponseContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.ChatLoginResponseContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.PlayerId = reader.ReadInt32();
                    continue;
                case 2:
                    // The raw varint is read first and then matched against the same table the
                    // writer uses, so both sides must change together when a ChatLoginResult
                    // member is added. For example, 2 becomes ErrorDeviceNotFound.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.None;
                            break;
                        case 1:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.Success;
                            break;
                        case 2:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorDeviceNotFound;
                            break;
                        case 3:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorAlreadyExist;
                            break;
                        case 4:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorIncorrectVersion;
                            break;
                        case 5:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorUnknown;
                            break;
                        case 6:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorBanned;
                            break;
                        case 7:
                            container.Result = SollaRix.Services.Chat.Containers.ChatLoginResult.UnableToEnterRoom;
                            break;
                        default:
                            // A number outside 0 to 7 is not stored as a cast value. It raises an
                            // error from the reader instead, so a message carrying it cannot be
                            // decoded.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Chat.Containers.ChatLoginResult), rawValue);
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
            container = new SollaRix.Services.Chat.Containers.ChatLoginResponseContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// ChatLogoutRequestContainer has no serialized fields, so an instance is written as an empty
    /// message.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // ChatLogoutRequestContainer has no fields to write, so the exact-type check is the only
        // work done. A derived instance is still passed to ThrowUnexpectedSubtype rather than
        // going out silently as an empty message.
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer), container.GetType());
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer Read(SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                // Since no tag belongs to this request, each incoming field is skipped according
                // to its wire type, and the container stays as constructed.
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // The writer above emits no fields, so for its output this branch is what creates the
        // instance.
        if (container == null)
        {
            container = new SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of ChatNewMessageContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out, but UtcTime has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.ChatNewMessageContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatNewMessageContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatNewMessageContainer), container.GetType());
        }
        // Tags 1 to 6 follow the alphabetical order of ChatMessageType, Message, PlayerId,
        // PlayerNickname, RoomId and UtcTime. Renaming a member so that it sorts elsewhere shifts
        // every later tag and breaks reading data written before the rename.
        SollaRix.Services.Chat.ChatMessageType chatMessageType = container.ChatMessageType;
        if ((int)chatMessageType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // System, for instance, is written as 3. The switch fixes the wire numbers
            // independently of how ChatMessageType declares its members.
            switch (chatMessageType)
            {
                case SollaRix.Services.Chat.ChatMessageType.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Chat.ChatMessageType.Normal:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Chat.ChatMessageType.Private:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Chat.ChatMessageType.System:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, chatMessageType);
                    break;
            }
        }
        // Message is written as a length followed by its bytes. An empty message costs two bytes,
        // the key 18 and a zero length, and still arrives as an empty string rather than being
        // dropped.
        string message = container.Message;
        if (message != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        int playerId = container.PlayerId;
        if (playerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
        }
        // PlayerNickname uses the same null-only check as Message, so a blank nickname is sent
        // while a null one is not.
        string playerNickname = container.PlayerNickname;
        if (playerNickname != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(playerNickname, writer);
        }
        // RoomId 0 is dropped like the other integers, so a message for room 0 reaches the reader
        // with no tag 5, and the member keeps its current value.
        int roomId = container.RoomId;
        if (roomId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(roomId, writer);
        }
        // UtcTime is a non-nullable DateTime with no default check, so it is written even when it
        // equals DateTime.MinValue. Tag 6 is therefore present in every encoded
        // ChatNewMessageContainer.
        System.DateTime utcTime = container.UtcTime;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        // BclHelpers.WriteDateTime encodes the value as a small nested message, which is why the
        // header above declares wire type String rather than Variant.
        global::ProtoBuf.BclHelpers.WriteDateTime(utcTime, writer);
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.ChatNewMessageContainer Read(SollaRix.Services.Chat.Containers.ChatNewMessageContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.ChatNewMessageContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // ChatMessageType comes back through the reverse of the writer's table. Any
                    // number the table does not list raises an error instead of leaving an unnamed
                    // enum value in the container.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.ChatMessageType = SollaRix.Services.Chat.ChatMessageType.None;
                            break;
                        case 1:
                            container.ChatMessageType = SollaRix.Services.Chat.ChatMessageType.Normal;
                            break;
                        case 2:
                            container.ChatMessageType = SollaRix.Services.Chat.ChatMessageType.Private;
                            break;
                        case 3:
                            container.ChatMessageType = SollaRix.Services.Chat.ChatMessageType.System;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Chat.ChatMessageType), rawValue);
                            break;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    // When a tag repeats within one message, each occurrence assigns again, so the
                    // last Message in the stream wins.
                    if (text != null) container.Message = text;
                    continue;
                case 3:
                    container.PlayerId = reader.ReadInt32();
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.PlayerNickname = text;
                    continue;
                case 5:
                    container.RoomId = reader.ReadInt32();
                    continue;
                case 6:
                    // ReadDateTime consumes the nested message written by WriteDateTime. If tag 6
                    // is absent, UtcTime keeps whatever the container held before.
                    container.UtcTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Chat.Containers.ChatNewMessageContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Message and 2 RoomId of ChatSendMessageContainer in tag order. A null or
    /// zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.ChatSendMessageContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatSendMessageContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatSendMessageContainer), container.GetType());
        }
        // Message takes tag 1 here but tag 2 in ChatNewMessageContainer. Tags are numbered per
        // class from that class's own alphabetical member order and are not shared across the chat
        // containers.
        string message = container.Message;
        if (message != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        // RoomId 0 is not written, so the sender's 0 and an absent field look the same to the
        // reader.
        int roomId = container.RoomId;
        if (roomId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(roomId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.ChatSendMessageContainer Read(SollaRix.Services.Chat.Containers.ChatSendMessageContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.ChatSendMessageContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    // The string is read whole according to its length prefix. A null result
                    // leaves an existing Message untouched.
                    if (text != null) container.Message = text;
                    continue;
                case 2:
                    container.RoomId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Chat.Containers.ChatSendMessageContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Message, 2 RoomId and 3 ToPlayer of ChatSendPrivateMessageContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer), container.GetType());
        }
        string message = container.Message;
        if (message != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        int roomId = container.RoomId;
        if (roomId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(roomId, writer);
        }
        // ToPlayer sorts third after Message and RoomId and so is tag 3. A ToPlayer of 0 is
        // dropped like the other integers.
        int toPlayer = container.ToPlayer;
        if (toPlayer != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(toPlayer, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer Read(SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.Message = text;
                    continue;
                case 2:
                    container.RoomId = reader.ReadInt32();
                    continue;
                case 3:
                    // ToPlayer is read as a plain int32 with no range check. A negative value
                    // arrives as the ten-byte sign-extended varint the writer produces for it.
                    container.ToPlayer = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 ChatRoomType, 2 PlayerId and 3 RoomId of PlayerEnteredRoomContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer), container.GetType());
        }
        // ChatRoomType is the enum in tag 1. Custom, for example, is written as 3, and a value
        // matching none of the four listed names reaches ThrowEnumException.
        SollaRix.Services.Chat.ChatRoomTypes chatRoomType = container.ChatRoomType;
        if ((int)chatRoomType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (chatRoomType)
            {
                case SollaRix.Services.Chat.ChatRoomTypes.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Chat.ChatRoomTypes.Global:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Chat.ChatRoomTypes.Clan:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Chat.ChatRoomTypes.Custom:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, chatRoomType);
                    break;
            }
        }
        int playerId = container.PlayerId;
        if (playerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
        }
        int roomId = container.RoomId;
        if (roomId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(roomId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer Read(SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.ChatRoomType = SollaRix.Services.Chat.ChatRoomTypes.None;
                            break;
                        case 1:
                            container.ChatRoomType = SollaRix.Services.Chat.ChatRoomTypes.Global;
                            break;
                        case 2:
                            container.ChatRoomType = SollaRix.Services.Chat.ChatRoomTypes.Clan;
                            break;
                        case 3:
                            container.ChatRoomType = SollaRix.Services.Chat.ChatRoomTypes.Custom;
                            break;
                        default:
                            // Room types outside the four listed names fail here rather than being
                            // stored as an unnamed value.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Chat.ChatRoomTypes), rawValue);
                            break;
                    }
                    continue;
                case 2:
                    container.PlayerId = reader.ReadInt32();
                    continue;
                case 3:
                    container.RoomId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 PlayerId and 2 RoomId of PlayerLeavedRoomContainer in tag order. A null or
    /// zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer), container.GetType());
        }
        // Tag numbers restart at 1 for each class. PlayerId is tag 1 here but tag 2 in
        // PlayerEnteredRoomContainer, because ChatRoomType sorts before it there.
        int playerId = container.PlayerId;
        if (playerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
        }
        int roomId = container.RoomId;
        if (roomId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(roomId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer Read(SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.PlayerId = reader.ReadInt32();
                    continue;
                case 2:
                    container.RoomId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of AchievementCompletedContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.AchievementCompletedContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.AchievementCompletedContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.AchievementCompletedContainer), container.GetType());
        }
        // AchievementId, DebugMessage, Id, OpResult and RewardContainer sort to tags 1 to 5.
        // DebugMessage and OpResult are serialized like any other public member and take their
        // place in that order.
        int achievementId = container.AchievementId;
        if (achievementId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(achievementId, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        int id = container.Id;
        // Id and AchievementId are separate integer tags, 3 and 1, and each drops its own 0
        // independently.
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        // OperationResult maps Nop, Ok, Error and Warning to 0 to 3. With the guard in front, Ok
        // for example goes out as the key 32 followed by the byte 1.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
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
        // RewardContainer is a nested container. A null reference writes nothing, while a present
        // one, even with every field at its default, is written as a header plus a zero-length
        // body.
        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer rewardContainer = container.RewardContainer;
        if (rewardContainer != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            // StartSubItem reserves the length prefix for the nested message and returns the token
            // that EndSubItem needs to fill it in. Each Start must be matched by exactly one End
            // on the same writer, in nested order.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rewardContainer, writer);
            // Overload resolution picks the PlayerAchievementRewardEntryContainer Write from the
            // variable's static type, and that overload then checks the exact runtime type itself.
            Write(rewardContainer, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Achievement.AchievementCompletedContainer Read(SollaRix.Services.Containers.Achievement.AchievementCompletedContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.AchievementCompletedContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.AchievementId = reader.ReadInt32();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    container.Id = reader.ReadInt32();
                    continue;
                case 4:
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
                case 5:
                    {
                        // StartSubItem on the reader limits reading to the nested message's
                        // length, so the reward's ReadFieldHeader loop returns 0 at its end, and
                        // EndSubItem moves the reader back to this container's fields.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current RewardContainer is passed in, so a second tag 5 in the same
                        // message merges its fields into the reward read earlier instead of
                        // replacing it.
                        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer value = Read(container.RewardContainer, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // Read never returns null, so once tag 5 has been seen, RewardContainer
                        // always ends up set.
                        if (value != null) container.RewardContainer = value;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Achievement.AchievementCompletedContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 15 of AchievementEntryContainer in tag order. A null or zero value (for
    /// an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.AchievementEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.AchievementEntryContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.AchievementEntryContainer), container.GetType());
        }
        // An empty array and a null array both produce no bytes for tag 1, so the receiver cannot
        // tell them apart, and its member keeps whatever it held.
        SollaRix.Services.Containers.Achievement.AchievementSocialContainer[] achievementSocials = container.AchievementSocials;
        if (achievementSocials != null)
        {
            foreach (SollaRix.Services.Containers.Achievement.AchievementSocialContainer item in achievementSocials)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // Every element gets its own length prefix, so three socials add three key bytes,
                // three lengths and three bodies.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // AchievementType has fifteen names mapped to 0 to 14. RaidAttackTakeStars, for instance,
        // goes out as 14.
        SollaRix.Services.Enums.Achievement.AchievementType achievementType = container.AchievementType;
        if ((int)achievementType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (achievementType)
            {
                case SollaRix.Services.Enums.Achievement.AchievementType.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.AttackerCharactersKilled:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidDefenceSuccess:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackWithNoDeadsSuccess:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeGold:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeElexir:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackSuccessInARow:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackThreeStarsSuccess:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.GetRating:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackMainHallPlunderered:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.AddFriends:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.UpgradeMainHall:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.GetDefenceLevel:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.GetPveStars:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeStars:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                default:
                    // Writer and reader tables must list the same members with the same numbers. A
                    // name added to AchievementType but not to both switches fails here when
                    // written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, achievementType);
                    break;
            }
        }
        // ComingSoon and Daily are flags sent only when true, at tags 3 and 6.
        bool comingSoon = container.ComingSoon;
        if (comingSoon)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(comingSoon, writer);
        }
        int count = container.Count;
        if (count != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        }
        int crystalsReward = container.CrystalsReward;
        if (crystalsReward != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(crystalsReward, writer);
        }
        bool daily = container.Daily;
        if (daily)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(daily, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string description = container.Description;
        if (description != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(description, writer);
        }
        string icon = container.Icon;
        if (icon != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(icon, writer);
        }
        // Id is tag 10 because nine public members sort before it. The Variant key for tag 10 is
        // (10 << 3) | 0 = 80, still a single byte.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int nextAchievementId = container.NextAchievementId;
        if (nextAchievementId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(nextAchievementId, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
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
        int order = container.Order;
        if (order != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(order, writer);
        }
        // Tier is last alphabetically and so is tag 15, the largest tag whose key still fits one
        // byte: (15 << 3) | 0 = 120, while tag 16 would need 128 and two bytes.
        int tier = container.Tier;
        if (tier != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tier, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Achievement.AchievementEntryContainer Read(SollaRix.Services.Containers.Achievement.AchievementEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.AchievementEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Existing socials are kept. The block reads the new run into a separate
                        // list and then builds a fresh array holding the old entries first and the
                        // new ones after them.
                        SollaRix.Services.Containers.Achievement.AchievementSocialContainer[] old = container.AchievementSocials;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.AchievementSocialContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.AchievementSocialContainer>();
                        // reader.FieldNumber still holds tag 1 from the loop header.
                        // TryReadFieldHeader uses it to consume only directly following headers
                        // with that same tag.
                        int field = reader.FieldNumber;
                        // Consecutive tag 1 entries are read in one pass. For three socials in a
                        // row, the do-while runs three times, and the outer loop then sees the
                        // next different tag.
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element starts from null, so every social is a new object even
                            // when the array already had entries. The cast is needed because a
                            // bare null would match every Read overload.
                            list.Add(Read((SollaRix.Services.Containers.Achievement.AchievementSocialContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // For example, an array of 2 already present and 3 new entries gives
                        // merged length 5, with the old entries at 0 and 1 and the new ones at 2
                        // to 4.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Achievement.AchievementSocialContainer[] merged = new SollaRix.Services.Containers.Achievement.AchievementSocialContainer[count + list.Count];
                        // CopyTo is skipped for a null or empty old array, so a first run simply
                        // becomes the whole array.
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // A new array is assigned for each run. Tag 1 entries split by another
                        // field, such as the tags 1, 1, 4, 1, still end up as one array of three
                        // in stream order.
                        container.AchievementSocials = merged;
                    }
                    continue;
                case 2:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.None;
                            break;
                        case 1:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.AttackerCharactersKilled;
                            break;
                        case 2:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidDefenceSuccess;
                            break;
                        case 3:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackWithNoDeadsSuccess;
                            break;
                        case 4:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeGold;
                            break;
                        case 5:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeElexir;
                            break;
                        case 6:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackSuccessInARow;
                            break;
                        case 7:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackThreeStarsSuccess;
                            break;
                        case 8:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.GetRating;
                            break;
                        case 9:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackMainHallPlunderered;
                            break;
                        case 10:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.AddFriends;
                            break;
                        case 11:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.UpgradeMainHall;
                            break;
                        case 12:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.GetDefenceLevel;
                            break;
                        case 13:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.GetPveStars;
                            break;
                        case 14:
                            container.AchievementType = SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeStars;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Achievement.AchievementType), rawValue);
                            break;
                    }
                    continue;
                case 3:
                    container.ComingSoon = reader.ReadBoolean();
                    continue;
                case 4:
                    container.Count = reader.ReadInt32();
                    continue;
                case 5:
                    container.CrystalsReward = reader.ReadInt32();
                    continue;
                case 6:
                    container.Daily = reader.ReadBoolean();
                    continue;
                case 7:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 8:
                    text = reader.ReadString();
                    if (text != null) container.Description = text;
                    continue;
                case 9:
                    text = reader.ReadString();
                    if (text != null) container.Icon = text;
                    continue;
                case 10:
                    container.Id = reader.ReadInt32();
                    continue;
                case 11:
                    text = reader.ReadString();
                    if (text != null) container.Name = text;
                    continue;
                case 12:
                    container.NextAchievementId = reader.ReadInt32();
                    continue;
                case 13:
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
                case 14:
                    container.Order = reader.ReadInt32();
                    continue;
                case 15:
                    container.Tier = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Achievement.AchievementEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Name, 3 OpResult and 4 SocialNetwork of
    /// AchievementSocialContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.AchievementSocialContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.AchievementSocialContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.AchievementSocialContainer), container.GetType());
        }
        // DebugMessage sorts first here and so takes tag 1, unlike AchievementEntryContainer,
        // where it is tag 7.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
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
        // The switch maps Facebook to wire 0, GooglePlus to 1 and GameCenter to 2. The guard
        // decides from the enum's underlying number whether tag 4 appears at all.
        SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork = container.SocialNetwork;
        if ((int)socialNetwork != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            switch (socialNetwork)
            {
                case SollaRix.Services.Enums.Credentials.SocialNetworks.Facebook:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.SocialNetworks.GooglePlus:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.SocialNetworks.GameCenter:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, socialNetwork);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Achievement.AchievementSocialContainer Read(SollaRix.Services.Containers.Achievement.AchievementSocialContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.AchievementSocialContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.Name = text;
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
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        // Wire 0 maps back to Facebook. When tag 4 is absent, the member keeps its
                        // current value.
                        case 0:
                            container.SocialNetwork = SollaRix.Services.Enums.Credentials.SocialNetworks.Facebook;
                            break;
                        case 1:
                            container.SocialNetwork = SollaRix.Services.Enums.Credentials.SocialNetworks.GooglePlus;
                            break;
                        case 2:
                            container.SocialNetwork = SollaRix.Services.Enums.Credentials.SocialNetworks.GameCenter;
                            break;
                        default:
                            // Any wire number above 2 raises an error here instead of being
                            // stored.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.SocialNetworks), rawValue);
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
            container = new SollaRix.Services.Containers.Achievement.AchievementSocialContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 9 of PlayerAchievementEntryContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer), container.GetType());
        }
        int achievementId = container.AchievementId;
        if (achievementId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(achievementId, writer);
        }
        bool completed = container.Completed;
        if (completed)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(completed, writer);
        }
        // CompletedDatetime is a nullable DateTime, and only HasValue decides. Any set value, even
        // DateTime.MinValue, is written, while null writes nothing and on read leaves the member
        // as it was.
        System.DateTime? completedDatetime = container.CompletedDatetime;
        if (completedDatetime.HasValue)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            // Value unwraps the DateTime, and WriteDateTime writes it as a nested message, hence
            // wire type String in the header.
            global::ProtoBuf.BclHelpers.WriteDateTime(completedDatetime.Value, writer);
        }
        int currentProgress = container.CurrentProgress;
        if (currentProgress != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            // A CurrentProgress of 0 is not written, so an entry with no progress costs nothing
            // for tag 4.
            global::ProtoBuf.ProtoWriter.WriteInt32(currentProgress, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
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
        // RemainTime is dropped only when it is exactly TimeSpan.Zero. A negative span such as
        // minus five seconds is still written.
        System.TimeSpan remainTime = container.RemainTime;
        if (remainTime != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
            // WriteTimeSpan, like WriteDateTime, produces a nested message, so the header declares
            // String.
            global::ProtoBuf.BclHelpers.WriteTimeSpan(remainTime, writer);
        }
        // StartedDatetime follows the same HasValue rule as CompletedDatetime at tag 3.
        System.DateTime? startedDatetime = container.StartedDatetime;
        if (startedDatetime.HasValue)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(startedDatetime.Value, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer Read(SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.AchievementId = reader.ReadInt32();
                    continue;
                case 2:
                    // Completed arrives only when the sender had true. A merged container
                    // otherwise keeps an earlier true.
                    container.Completed = reader.ReadBoolean();
                    continue;
                case 3:
                    // The DateTime read is assigned through the implicit conversion to DateTime?,
                    // so a present tag 3 always yields a non-null CompletedDatetime.
                    container.CompletedDatetime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                case 4:
                    container.CurrentProgress = reader.ReadInt32();
                    continue;
                case 5:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 6:
                    container.Id = reader.ReadInt32();
                    continue;
                case 7:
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
                case 8:
                    // ReadTimeSpan consumes the nested message that WriteTimeSpan produced. An
                    // absent tag 8 leaves RemainTime unchanged.
                    container.RemainTime = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 9:
                    container.StartedDatetime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of PlayerAchievementRewardEntryContainer in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer), container.GetType());
        }
        // Five members sort to tags 1 to 5: AchievementId, CompletedDatetime, DebugMessage, Id and
        // OpResult.
        int achievementId = container.AchievementId;
        if (achievementId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(achievementId, writer);
        }
        // CompletedDatetime is tag 2 here and tag 3 in PlayerAchievementEntryContainer, because
        // Completed sorts between AchievementId and CompletedDatetime only there.
        System.DateTime? completedDatetime = container.CompletedDatetime;
        if (completedDatetime.HasValue)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(completedDatetime.Value, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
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
    private static SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer Read(SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.AchievementId = reader.ReadInt32();
                    continue;
                case 2:
                    // A present tag 2 always sets a non-null CompletedDatetime, since the read
                    // DateTime converts implicitly to the nullable member.
                    container.CompletedDatetime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 4:
                    container.Id = reader.ReadInt32();
                    continue;
                case 5:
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
            container = new SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult, 3 PlayerAchievementRewards and 4
    /// PlayerAchievements of PlayerAchievementsContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // DebugMessage is tag 1 here because it sorts before OpResult and before the two array
            // members.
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
        // Rewards and achievements are two separate repeated fields, tags 3 and 4. All rewards are
        // written before any achievement because the writer emits in tag order.
        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[] playerAchievementRewards = container.PlayerAchievementRewards;
        if (playerAchievementRewards != null)
        {
            // Each element goes through the Write overload for its element type, which applies its
            // own exact-type check.
            foreach (SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer item in playerAchievementRewards)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[] playerAchievements = container.PlayerAchievements;
        if (playerAchievements != null)
        {
            foreach (SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer item in playerAchievements)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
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
    private static SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer Read(SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer();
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
                        // As with the socials, a new run of tag 3 is read into a list and appended
                        // to any rewards the container already holds, producing a new array.
                        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[] old = container.PlayerAchievementRewards;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer>();
                        // The captured tag keeps the rewards run and the achievements run apart.
                        // TryReadFieldHeader(3) returns false at the first tag 4 header and leaves
                        // it for the outer loop.
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[] merged = new SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.PlayerAchievementRewards = merged;
                    }
                    continue;
                case 4:
                    {
                        // The achievements block mirrors the rewards block with its own old array
                        // and list, so the two members never share storage.
                        SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[] old = container.PlayerAchievements;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // With old null and 4 entries read, count is 0 and merged has length 4,
                        // filled only from the list.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[] merged = new SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.PlayerAchievements = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Ids and 3 OpResult of TakeAchievementRewardContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Ids is written unpacked, with one Variant header per integer, so Ids [5, 7] becomes the
        // bytes 16, 5, 16, 7. An empty list writes nothing, just like a null one.
        System.Collections.Generic.List<int> ids = container.Ids;
        if (ids != null)
        {
            foreach (int item in ids)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                // Each id is an int32 varint, so a negative id takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
            }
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
    private static SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer Read(SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer();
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
                        // Unlike the array members, the existing list object is reused: new ids
                        // are appended into it, and a list is created only when the member is
                        // null.
                        System.Collections.Generic.List<int> old = container.Ids;
                        System.Collections.Generic.List<int> list = old ?? new System.Collections.Generic.List<int>();
                        // Both encodings are accepted. Wire type String means a packed run of
                        // varints inside one length-delimited field; otherwise each id has its own
                        // Variant header, as the writer produces.
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // HasSubValue reports whether the packed block still has bytes. For
                            // 18, 2, 5, 7 (the key for packed tag 2, then length 2), the loop adds
                            // 5 and 7 and stops.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // In the unpacked form, the current header already belongs to the
                            // first id, so the do-while reads that value before looking for the
                            // next tag 2 header.
                            int field = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        // Only a newly created list is assigned back. When the container already
                        // had a list, it was filled in place, so the Ids setter runs only when Ids
                        // was null.
                        if (!object.ReferenceEquals(old, list)) container.Ids = list;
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
            container = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
#pragma warning restore 1591, 0612, 3021
