/*
 * Converts the credentials, debug and empty containers to and from protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per container
 * type chosen by the static parameter type. Each Write checks the exact runtime type, emits
 * members in ascending field number while omitting nulls, zeros, false and zero TimeSpans, and
 * wraps each child in StartSubItem and EndSubItem around the child type's Write overload. Each
 * Read loops over headers until the reader returns 0, creates and registers the container on the
 * first field, maps enum wire numbers back through explicit switches, gathers repeated runs with
 * TryReadFieldHeader and skips unknown tags. The class keeps no state of its own, so everything
 * flows through the writer or reader that is passed in.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the credentials, debug and empty containers (keys 43 to 63), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.EncryptionConfigContainer Read(SollaRix.Services.Containers.Credentials.EncryptionConfigContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // fieldNumber holds the tag returned by the latest ReadFieldHeader. rawValue receives an
        // enum's raw wire integer before it is mapped, and text receives each string so that a
        // null can be tested before it touches the container. Declaring them once outside the loop
        // lets every case reuse them.
        int fieldNumber;
        int rawValue;
        string text;
        // ReadFieldHeader consumes the next tag and returns its field number, or 0 once the
        // current message, or the open sub-item's length, is used up, which ends the loop. The
        // header is already consumed at this point, so every case below must consume the matching
        // payload itself, by reading it or by SkipField. Otherwise the next pass would take
        // payload bytes for a header.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The instance is made only once a field actually arrives. A container passed in by
            // the caller is therefore filled in place, and any member not present on the wire
            // keeps its current value. With a null argument, the first field of any number
            // triggers construction.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.EncryptionConfigContainer();
                // NoteObject registers the freshly built instance with the reader's object
                // tracking before any of its fields are read, as protobuf-net does for objects it
                // creates itself.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Only a non-null string replaces DebugMessage, so an existing value survives
                    // when ReadString yields null. An empty string on the wire is not null and
                    // does overwrite it, leaving DebugMessage as an empty string.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // EncryptSecretKey follows the same string rule. If tag 2 appears twice, the
                    // later occurrence wins because each assignment overwrites the one before.
                    text = reader.ReadString();
                    if (text != null) container.EncryptSecretKey = text;
                    continue;
                case 3:
                    // The wire integer is mapped back to OperationResult through an explicit table
                    // rather than a cast: wire 0 is Nop, 1 is Ok, 2 is Error and 3 is Warning. For
                    // example, a raw 2 sets OpResult to Error, while a raw 7 or a negative number
                    // reaches the default branch, where ThrowEnumException throws and stops the
                    // whole read.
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
                    // ReadBoolean sets UseEncryption from the varint. If tag 4 is absent, the
                    // member keeps whatever it already held, which on a fresh instance is its
                    // default.
                    container.UseEncryption = reader.ReadBoolean();
                    continue;
                default:
                    // SkipField consumes the unknown field's payload according to the wire type in
                    // the header just read, so the fields after it stay aligned and messages
                    // carrying extra tags can still be read.
                    reader.SkipField();
                    continue;
            }
        }
        // Reached when the message had no fields at all, for instance a zero-length nested item.
        // The loop never ran, so a default instance is built and registered here, and even empty
        // input yields a container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.EncryptionConfigContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of FriendInfoContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.FriendInfoContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The comparison is on the exact runtime type, not on assignability. A subclass instance
        // fails it and ThrowUnexpectedSubtype is called, because this method knows only the base
        // members and would otherwise drop the subclass's extra data without any sign. The check
        // runs before any byte of this message is written.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.FriendInfoContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.FriendInfoContainer), container.GetType());
        }
        // Each member is read into a local once and tested there. A null DebugMessage produces no
        // bytes at all. An empty string is not null, so it goes out as tag 1 with length 0, which
        // the reader turns back into an empty string.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // WireType.String marks a length-delimited field, and WriteString then emits the UTF-8
            // byte count followed by the bytes. For example, "ab" costs one header byte, one
            // length byte and two data bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string friendId = container.FriendId;
        if (friendId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(friendId, writer);
        }
        // Id is written as a varint only when it is not zero, so a missing tag 3 leaves the
        // reader's Id at its existing value. WriteInt32 sign-extends negative numbers to 64 bits,
        // so -1 takes ten bytes on the wire, while 300 takes two.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // The skip test uses the enum's numeric value, while the wire number comes from the switch
        // below. Whichever member has numeric value 0 is never sent, and Warning, when sent, goes
        // out as wire 3 whatever its numeric value is. Any value outside the four listed members
        // reaches ThrowEnumException.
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
        // Rating completes the ascending tag sequence 1 to 6. The reader's switch accepts these
        // tags in any order, so the order is a property of the output, not a requirement of Read.
        int rating = container.Rating;
        if (rating != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rating, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.FriendInfoContainer Read(SollaRix.Services.Containers.Credentials.FriendInfoContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Here the first field seen creates the FriendInfoContainer. This matters when the
        // friends-list reader calls this method with null, because each list entry then gets its
        // own fresh instance.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.FriendInfoContainer();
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
                    if (text != null) container.FriendId = text;
                    continue;
                case 3:
                    // Id is assigned straight from the varint with no zero check. An explicit 0 on
                    // the wire still overwrites a prior value, and a repeated tag 3 leaves the
                    // last value read.
                    container.Id = reader.ReadInt32();
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.Name = text;
                    continue;
                case 5:
                    // Wire 0 to 3 map to Nop, Ok, Error and Warning. For example, a friend entry
                    // carrying raw 1 gets OpResult Ok, while raw 4 throws and aborts the
                    // surrounding friends-list read as well.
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
                case 6:
                    // Rating reads a plain int32 varint. A negative rating arrives in the ten-byte
                    // sign-extended form, and ReadInt32 returns the original negative number.
                    container.Rating = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // An empty friend sub-item, with zero bytes between the length prefix and its end,
        // finishes here with a default instance. The friends list therefore still gains an entry
        // for it rather than a null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.FriendInfoContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult, 3 SocialNetwork and 4 SocialNetworkIds of
    /// GetSocialNetworkFriendsInfoRequestContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type guard runs before anything is written, so a rejected subtype leaves none
        // of this message's fields in the writer.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // OpResult is tag 2 here, unlike FriendInfoContainer where it is tag 5. Field numbers are
        // assigned per container type, so moving an enum block between writers means changing its
        // number in both Write and Read.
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
        // SocialNetworks maps Facebook to wire 0, GooglePlus to 1 and GameCenter to 2. For
        // example, GameCenter is sent as tag 3 with value 2. The skip test again looks at the
        // numeric value, so the member whose numeric value is 0 is never written, and the reader
        // keeps its prior value.
        SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork = container.SocialNetwork;
        if ((int)socialNetwork != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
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
        // Strings cannot be packed, so each entry gets its own tag 4 header followed by its length
        // and bytes, and a list of two ids produces two separate fields. A null list and an empty
        // list both produce nothing, so after a round trip the reader cannot tell them apart.
        System.Collections.Generic.List<string> socialNetworkIds = container.SocialNetworkIds;
        if (socialNetworkIds != null)
        {
            foreach (string item in socialNetworkIds)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(item, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer Read(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer();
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
                    // This reverses the writer's table: raw 0 is Facebook, 1 is GooglePlus and 2
                    // is GameCenter. Any other number, such as 3, goes through ThrowEnumException.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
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
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.SocialNetworks), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    {
                        // old holds the list already on the container, which may have been filled
                        // by an earlier run of tag 4 or supplied by the caller. New entries are
                        // appended to it, and a fresh list is created only when it is null.
                        System.Collections.Generic.List<string> old = container.SocialNetworkIds;
                        System.Collections.Generic.List<string> list = old ?? new System.Collections.Generic.List<string>();
                        // reader.FieldNumber is the tag of the header just consumed, here 4. It is
                        // captured so the loop can ask for more headers carrying exactly this
                        // number.
                        int field = reader.FieldNumber;
                        // The first entry's header is already read, so the do-while reads its
                        // payload before testing for more. TryReadFieldHeader consumes the next
                        // header only if it carries the same number, and otherwise leaves it for
                        // the outer loop. Example: tags 4 "a", 4 "b", 1, 4 "c" read "a" and "b"
                        // here, then field 1, then case 4 runs again and appends "c".
                        do
                        {
                            list.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter is called only when a new list was created. When entries were
                        // appended to the existing list, the reference is unchanged and the
                        // assignment is skipped.
                        if (!object.ReferenceEquals(old, list)) container.SocialNetworkIds = list;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Friends, 3 OpResult and 4 SocialNetwork of
    /// GetSocialNetworkFriendsInfoResponseContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Each friend becomes its own tag 2 field. WireType.String announces a length-delimited
        // payload, StartSubItem reserves room for the length, Write emits the body, and EndSubItem
        // fills the length in. The three calls must stay in this order and be paired one to one,
        // or the length prefix and the bytes that follow fall out of step.
        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.FriendInfoContainer> friends = container.Friends;
        if (friends != null)
        {
            foreach (SollaRix.Services.Containers.Credentials.FriendInfoContainer item in friends)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                // The token returned by StartSubItem identifies this nested item and goes to the
                // matching EndSubItem. Overload resolution on item's static type selects the
                // FriendInfoContainer Write above, which applies its own exact-type check to every
                // entry.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                // EndSubItem patches the reserved length once the friend's bytes are known.
                // Nothing for this entry may be written to the writer after it.
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // OpResult follows the list at tag 3 even though the friends are already written, which
        // keeps the output in ascending tag order.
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
        // SocialNetwork is tag 4 in the response but tag 3 in the request, because the friends
        // list takes tag 2 here.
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
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer Read(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer();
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
                        // Friend entries are gathered the same way as the string list in the
                        // request, but each entry is a nested message, so every pass opens a
                        // sub-item first.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.FriendInfoContainer> old = container.Friends;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.FriendInfoContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.FriendInfoContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            // StartSubItem reads the entry's length prefix and limits the reader
                            // to that many bytes, so the nested Read stops at the entry's end when
                            // its own ReadFieldHeader returns 0. Passing null forces a new
                            // FriendInfoContainer for each entry.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Credentials.FriendInfoContainer)null, reader));
                            // EndSubItem closes the entry's limit and returns the reader to the
                            // outer message, so the following TryReadFieldHeader reads headers of
                            // the response again.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Entries are appended: if Friends already held two entries and three
                        // arrive, the list ends with five, and the setter is not called because
                        // the reference did not change.
                        if (!object.ReferenceEquals(old, list)) container.Friends = list;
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
                case 4:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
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
            container = new SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 10 of IdentityContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.IdentityContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // IdentityContainer has ten tags and none of them repeats, so after this guard the body is
        // a straight sequence of optional fields.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.IdentityContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.IdentityContainer), container.GetType());
        }
        // ClientUrl, ClientVersion, DebugMessage and DeviceId take tags 1 to 4. Each is omitted
        // when null and otherwise written as a length-prefixed UTF-8 string.
        string clientUrl = container.ClientUrl;
        if (clientUrl != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(clientUrl, writer);
        }
        string clientVersion = container.ClientVersion;
        if (clientVersion != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(clientVersion, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string deviceId = container.DeviceId;
        if (deviceId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(deviceId, writer);
        }
        // Id is tag 5 here but tag 1 in ReconnectRequestContainer, so members with the same name
        // do not share a field number across types.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        // PlayerLoginResult has ten members, mapped in listed order to wire 0 through 9, from
        // Success as 0 to ServerMaintenance as 9. For example, IncorrectClientVersion is written
        // as tag 6 with value 7. The member with numeric value 0 is left out by the test above,
        // and any value outside the list throws.
        SollaRix.Services.Enums.Credentials.PlayerLoginResult loginResult = container.LoginResult;
        if ((int)loginResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            switch (loginResult)
            {
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.Success:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.Banned:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.AlreadyLogin:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.InvalidPassword:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.PlayerNotFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.PlayerUnderAttack:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.AttackEnded:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.IncorrectClientVersion:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.IncorrectClientPlatform:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.PlayerLoginResult.ServerMaintenance:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, loginResult);
                    break;
            }
        }
        // OpResult is tag 7 in this container, and its wire values 0 to 3 follow the same table as
        // every other OpResult in this class.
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
        // Platform maps None to 0, Dev to 1, IOS to 2 and Android to 3, so Android goes out as tag
        // 8 with value 3. As with the other enums, the numeric-zero member is not written, and a
        // reader leaves Platform at its prior value.
        SollaRix.Services.Enums.Platform platform = container.Platform;
        if ((int)platform != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            switch (platform)
            {
                case SollaRix.Services.Enums.Platform.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Platform.Dev:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Platform.IOS:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Platform.Android:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, platform);
                    break;
            }
        }
        // A TimeSpan is written only when it differs from TimeSpan.Zero, so on a fresh container a
        // zero duration and an absent field read back the same. BclHelpers.WriteTimeSpan encodes
        // the value as a small nested message, which is why the header uses WireType.String rather
        // than Variant.
        System.TimeSpan raidTimeRemains = container.RaidTimeRemains;
        if (raidTimeRemains != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(raidTimeRemains, writer);
        }
        // Token is a plain int32 varint at tag 10 and is omitted when 0. It has the highest tag,
        // so it is written last.
        int tokenValue = container.Token;
        if (tokenValue != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tokenValue, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.IdentityContainer Read(SollaRix.Services.Containers.Credentials.IdentityContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.IdentityContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.ClientUrl = text;
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.ClientVersion = text;
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.DeviceId = text;
                    continue;
                case 5:
                    // Id is overwritten by every tag 5 that appears, with no zero check, so an
                    // explicit 0 clears a prior value.
                    container.Id = reader.ReadInt32();
                    continue;
                case 6:
                    // Raw 0 to 9 map back to the ten PlayerLoginResult members. For example, raw 5
                    // yields PlayerUnderAttack, while raw 10 or above throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.Success;
                            break;
                        case 1:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.Banned;
                            break;
                        case 2:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.AlreadyLogin;
                            break;
                        case 3:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.InvalidPassword;
                            break;
                        case 4:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.PlayerNotFound;
                            break;
                        case 5:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.PlayerUnderAttack;
                            break;
                        case 6:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.AttackEnded;
                            break;
                        case 7:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.IncorrectClientVersion;
                            break;
                        case 8:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.IncorrectClientPlatform;
                            break;
                        case 9:
                            container.LoginResult = SollaRix.Services.Enums.Credentials.PlayerLoginResult.ServerMaintenance;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.PlayerLoginResult), rawValue);
                            break;
                    }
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
                    // Platform wire values 0 to 3 become None, Dev, IOS and Android. Raw 0 is
                    // handled like the others and set explicitly, so a sender that does write it
                    // overrides any prior value.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.Platform = SollaRix.Services.Enums.Platform.None;
                            break;
                        case 1:
                            container.Platform = SollaRix.Services.Enums.Platform.Dev;
                            break;
                        case 2:
                            container.Platform = SollaRix.Services.Enums.Platform.IOS;
                            break;
                        case 3:
                            container.Platform = SollaRix.Services.Enums.Platform.Android;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Platform), rawValue);
                            break;
                    }
                    continue;
                case 9:
                    // ReadTimeSpan consumes the nested message that WriteTimeSpan produced, which
                    // is why this case uses a BclHelpers call rather than a varint read.
                    container.RaidTimeRemains = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 10:
                    // Token is read as an int32 and assigned directly. A repeated tag 10 leaves
                    // the last value.
                    container.Token = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.IdentityContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of MigratePlayerBySocialNetworkIdRequestContainer in tag order. A null
    /// or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer), container.GetType());
        }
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
        SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork = container.SocialNetwork;
        if ((int)socialNetwork != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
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
        // SocialNetworkId is a single string at tag 4 here, unlike the friends request, where tag
        // 4 is a repeated list of ids.
        string socialNetworkId = container.SocialNetworkId;
        if (socialNetworkId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(socialNetworkId, writer);
        }
        // ToPlayerId is the last tag. A 0 id is not sent, so the reader sees no tag 5 and leaves
        // ToPlayerId as it was.
        int toPlayerId = container.ToPlayerId;
        if (toPlayerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(toPlayerId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer Read(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // This is the same OperationResult table as elsewhere, read from tag 2 for
                    // this type.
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
                    // SocialNetworks is read from tag 3 for this type. For example, raw 1 gives
                    // GooglePlus, and raw 3 throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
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
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.SocialNetworks), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.SocialNetworkId = text;
                    continue;
                case 5:
                    // ToPlayerId takes the int32 as is. Negative ids arrive as ten-byte varints
                    // and come back unchanged.
                    container.ToPlayerId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult, 3 Result and 4 SocialNetwork of
    /// MigratePlayerBySocialNetworkIdResponseContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer), container.GetType());
        }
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
        // MigratePlayerResponseType maps Success to 0, ErrorPlayerNotFound to 1,
        // ErrorNotYourPlayer to 2 and ErrorUnknown to 3. For example, ErrorNotYourPlayer is
        // written as tag 3 with value 2. Values outside these four members throw, and the
        // numeric-zero member is not written.
        SollaRix.Services.Containers.Credentials.MigratePlayerResponseType result = container.Result;
        if ((int)result != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (result)
            {
                case SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.Success:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.ErrorPlayerNotFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.ErrorNotYourPlayer:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.ErrorUnknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                    break;
            }
        }
        // SocialNetwork takes the last tag, 4, in this response.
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
    private static SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer Read(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer();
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
                    // This reverses the Result table: raw 1 gives ErrorPlayerNotFound and raw 3
                    // gives ErrorUnknown, while raw 4 or any negative number throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.Result = SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.Success;
                            break;
                        case 1:
                            container.Result = SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.ErrorPlayerNotFound;
                            break;
                        case 2:
                            container.Result = SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.ErrorNotYourPlayer;
                            break;
                        case 3:
                            container.Result = SollaRix.Services.Containers.Credentials.MigratePlayerResponseType.ErrorUnknown;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Containers.Credentials.MigratePlayerResponseType), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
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
            container = new SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 25 of PlayerContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out, but LastEnergyUpdateTime and LastEntryDate and RegistrationDate have no
    /// default and always go out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.PlayerContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // PlayerContainer is the widest type in this class, with 25 tags. The guard rejects
        // subclasses before any of them is written.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.PlayerContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.PlayerContainer), container.GetType());
        }
        // ClanId is nullable, so the test is HasValue rather than a zero check. A ClanId of 0 is
        // still written as tag 1 with value 0 and reads back as 0, while null writes nothing and
        // leaves the reader's value untouched.
        int? clanId = container.ClanId;
        if (clanId.HasValue)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clanId.Value, writer);
        }
        // Crystals, CurrentLevel, Experience, Gold and Id all follow the usual rule: a varint when
        // the value is not zero, nothing when it is 0.
        int crystals = container.Crystals;
        if (crystals != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(crystals, writer);
        }
        int currentLevel = container.CurrentLevel;
        if (currentLevel != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(currentLevel, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Energy is a float sent as Fixed32, always four bytes after the header. The test energy
        // != 0f is false for both 0f and -0f, so negative zero is not sent either, while NaN
        // compares unequal to 0f and is written.
        float energy = container.Energy;
        if (energy != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(energy, writer);
        }
        int experience = container.Experience;
        if (experience != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(experience, writer);
        }
        int gold = container.Gold;
        if (gold != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
        }
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        // LastEnergyUpdateTime has no default check, so tag 9 is emitted on every call, even for
        // DateTime.MinValue. BclHelpers.WriteDateTime encodes the value as a nested message, hence
        // WireType.String.
        System.DateTime lastEnergyUpdateTime = container.LastEnergyUpdateTime;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(lastEnergyUpdateTime, writer);
        // LastEntryDate at tag 10 is likewise written unconditionally, directly after tag 9.
        System.DateTime lastEntryDate = container.LastEntryDate;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(lastEntryDate, writer);
        string login = container.Login;
        if (login != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(login, writer);
        }
        int mana = container.Mana;
        if (mana != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(mana, writer);
        }
        // Map is a byte array written length-prefixed as it stands. A null array is skipped, but
        // an empty array is not null and produces tag 13 with length 0.
        byte[] map = container.Map;
        if (map != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteBytes(map, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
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
        // PermanentBan goes out only when true, as varint 1. False is simply absent.
        bool permanentBan = container.PermanentBan;
        if (permanentBan)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(permanentBan, writer);
        }
        // PlayerTypes is the only enum in this class whose table starts at 1: Human is wire 1 and
        // Pc is wire 2. The numeric-zero member is skipped by the test, and any member other than
        // Human or Pc throws.
        SollaRix.Services.Enums.Player.PlayerTypes playerType = container.PlayerType;
        if ((int)playerType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
            switch (playerType)
            {
                case SollaRix.Services.Enums.Player.PlayerTypes.Human:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Player.PlayerTypes.Pc:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, playerType);
                    break;
            }
        }
        // ProfileState and Rating are plain ints at tags 17 and 18, each omitted at 0.
        int profileState = container.ProfileState;
        if (profileState != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(profileState, writer);
        }
        int rating = container.Rating;
        if (rating != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rating, writer);
        }
        // RegistrationDate at tag 19 is the third DateTime written unconditionally, so every
        // PlayerContainer output carries tags 9, 10 and 19.
        System.DateTime registrationDate = container.RegistrationDate;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(registrationDate, writer);
        // Each CoolDownItem is a nested message at tag 20, wrapped in StartSubItem and EndSubItem
        // around the CoolDownItem overload of Write. A null or empty list writes nothing.
        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.CoolDownItem> shieldCooldownRemainsList = container.ShieldCooldownRemainsList;
        if (shieldCooldownRemainsList != null)
        {
            foreach (SollaRix.Services.Containers.Credentials.CoolDownItem item in shieldCooldownRemainsList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // ShieldRemains at tag 21 is omitted when zero, unlike the DateTime fields above, which
        // are always sent.
        System.TimeSpan shieldRemains = container.ShieldRemains;
        if (shieldRemains != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(shieldRemains, writer);
        }
        // SilenceTo is a nullable DateTime. It is written whenever HasValue is true, including
        // DateTime.MinValue, and skipped only when null.
        System.DateTime? silenceTo = container.SilenceTo;
        if (silenceTo.HasValue)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(silenceTo.Value, writer);
        }
        // The three tower house ints close the message at tags 23 to 25, each omitted at 0.
        int towerHouseGoldCapacity = container.TowerHouseGoldCapacity;
        if (towerHouseGoldCapacity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerHouseGoldCapacity, writer);
        }
        int towerHouseLevel = container.TowerHouseLevel;
        if (towerHouseLevel != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerHouseLevel, writer);
        }
        int towerHouseManaCapacity = container.TowerHouseManaCapacity;
        if (towerHouseManaCapacity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerHouseManaCapacity, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.PlayerContainer Read(SollaRix.Services.Containers.Credentials.PlayerContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.PlayerContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Assigning the int read to the nullable ClanId gives it a value, so an
                    // explicit 0 on the wire becomes ClanId 0, not null. Only an absent tag 1
                    // leaves it as it was.
                    container.ClanId = reader.ReadInt32();
                    continue;
                case 2:
                    container.Crystals = reader.ReadInt32();
                    continue;
                case 3:
                    container.CurrentLevel = reader.ReadInt32();
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 5:
                    // ReadSingle reads the four Fixed32 bytes that WriteSingle wrote, so values
                    // such as NaN or infinity come back as floats without any varint conversion.
                    container.Energy = reader.ReadSingle();
                    continue;
                case 6:
                    container.Experience = reader.ReadInt32();
                    continue;
                case 7:
                    container.Gold = reader.ReadInt32();
                    continue;
                case 8:
                    container.Id = reader.ReadInt32();
                    continue;
                case 9:
                    // Tags 9, 10 and 19 are nested DateTime messages read with
                    // BclHelpers.ReadDateTime. Since the writer always sends them, a round trip
                    // always overwrites these three members.
                    container.LastEnergyUpdateTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                case 10:
                    container.LastEntryDate = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                case 11:
                    text = reader.ReadString();
                    if (text != null) container.Login = text;
                    continue;
                case 12:
                    container.Mana = reader.ReadInt32();
                    continue;
                case 13:
                    // AppendBytes adds the incoming bytes to the end of the existing Map instead
                    // of replacing it. For example, a caller-supplied container whose Map already
                    // holds 3 bytes ends with 8 after reading a 5-byte tag 13. Two tag 13 fields
                    // in one message are joined in the same way.
                    container.Map = global::ProtoBuf.ProtoReader.AppendBytes(container.Map, reader);
                    continue;
                case 14:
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
                case 15:
                    // PermanentBan is set from the varint. Because the writer sends only true, a
                    // false here can come only from a sender that writes false explicitly.
                    container.PermanentBan = reader.ReadBoolean();
                    continue;
                case 16:
                    // The read table has no case for 0: raw 1 is Human, raw 2 is Pc, and raw 0
                    // goes to the default branch and throws like any other unmapped number. A
                    // message produced by the Write above carries only 1 or 2 in tag 16.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.PlayerType = SollaRix.Services.Enums.Player.PlayerTypes.Human;
                            break;
                        case 2:
                            container.PlayerType = SollaRix.Services.Enums.Player.PlayerTypes.Pc;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Player.PlayerTypes), rawValue);
                            break;
                    }
                    continue;
                case 17:
                    container.ProfileState = reader.ReadInt32();
                    continue;
                case 18:
                    container.Rating = reader.ReadInt32();
                    continue;
                case 19:
                    container.RegistrationDate = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                case 20:
                    {
                        // Cooldown entries are appended to the existing list, one nested
                        // CoolDownItem per tag 20. Each is read into a fresh instance by passing
                        // null to the CoolDownItem overload of Read.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.CoolDownItem> old = container.ShieldCooldownRemainsList;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.CoolDownItem> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.CoolDownItem>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Credentials.CoolDownItem)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        if (!object.ReferenceEquals(old, list)) container.ShieldCooldownRemainsList = list;
                    }
                    continue;
                case 21:
                    // ShieldRemains is read as a nested TimeSpan message. An absent tag 21 leaves
                    // it at its prior value, which on a fresh container is its default.
                    container.ShieldRemains = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 22:
                    // ReadDateTime's result is assigned to the nullable SilenceTo, so a present
                    // tag 22 always leaves it with a value.
                    container.SilenceTo = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    continue;
                case 23:
                    container.TowerHouseGoldCapacity = reader.ReadInt32();
                    continue;
                case 24:
                    container.TowerHouseLevel = reader.ReadInt32();
                    continue;
                case 25:
                    // TowerHouseManaCapacity is the highest known tag. Anything numbered above 25
                    // reaches the default case and is skipped.
                    container.TowerHouseManaCapacity = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.PlayerContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult, 3 SocialNetwork and 4 SocialNetworkId of
    /// PlayerSocialNetworkContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer), container.GetType());
        }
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
        SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork = container.SocialNetwork;
        if ((int)socialNetwork != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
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
        // SocialNetworkId closes this container at tag 4 as a single string, written only when not
        // null.
        string socialNetworkId = container.SocialNetworkId;
        if (socialNetworkId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(socialNetworkId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer Read(SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // OperationResult is read from tag 2 and SocialNetworks from tag 3, the same
                    // layout the matching Write emits.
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
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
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
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.SocialNetworks), rawValue);
                            break;
                    }
                    continue;
                case 4:
                    text = reader.ReadString();
                    // An empty SocialNetworkId on the wire is not null, so it replaces a prior
                    // value with an empty string.
                    if (text != null) container.SocialNetworkId = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Id and 2 Token of ReconnectRequestContainer in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.ReconnectRequestContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.ReconnectRequestContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.ReconnectRequestContainer), container.GetType());
        }
        // Both members are plain ints, Id at tag 1 and Token at tag 2, each a varint left out when
        // 0. For example, Id 5 with Token 0 produces just two bytes: header 8 and value 5.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        int tokenValue = container.Token;
        if (tokenValue != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tokenValue, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.ReconnectRequestContainer Read(SollaRix.Services.Containers.Credentials.ReconnectRequestContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // Only fieldNumber is needed because this type has no strings or enums. A message holding
        // only unknown tags still yields a new container, because the first header creates it even
        // though SkipField then discards the payload.
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.ReconnectRequestContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Id = reader.ReadInt32();
                    continue;
                case 2:
                    container.Token = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.ReconnectRequestContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Id and 2 ReconnectResult of ReconnectResponseContainer in tag order. A null
    /// or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.ReconnectResponseContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.ReconnectResponseContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.ReconnectResponseContainer), container.GetType());
        }
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        // ReconnectResult maps Success to 0, PlayerNotFoundInGame to 1, PlayerNotFoundInDb to 2,
        // InvalidToken to 3 and UnknownError to 4. For example, InvalidToken is written as tag 2
        // with value 3. The numeric-zero member is not written.
        SollaRix.Services.Enums.Credentials.ReconnectResult reconnectResult = container.ReconnectResult;
        if ((int)reconnectResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (reconnectResult)
            {
                case SollaRix.Services.Enums.Credentials.ReconnectResult.Success:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.ReconnectResult.PlayerNotFoundInGame:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.ReconnectResult.PlayerNotFoundInDb:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.ReconnectResult.InvalidToken:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.Credentials.ReconnectResult.UnknownError:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, reconnectResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.ReconnectResponseContainer Read(SollaRix.Services.Containers.Credentials.ReconnectResponseContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.ReconnectResponseContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Id = reader.ReadInt32();
                    continue;
                case 2:
                    // Raw 0 to 4 map back to the five ReconnectResult members. For example, raw 4
                    // is UnknownError, while raw 5 throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.ReconnectResult = SollaRix.Services.Enums.Credentials.ReconnectResult.Success;
                            break;
                        case 1:
                            container.ReconnectResult = SollaRix.Services.Enums.Credentials.ReconnectResult.PlayerNotFoundInGame;
                            break;
                        case 2:
                            container.ReconnectResult = SollaRix.Services.Enums.Credentials.ReconnectResult.PlayerNotFoundInDb;
                            break;
                        case 3:
                            container.ReconnectResult = SollaRix.Services.Enums.Credentials.ReconnectResult.InvalidToken;
                            break;
                        case 4:
                            container.ReconnectResult = SollaRix.Services.Enums.Credentials.ReconnectResult.UnknownError;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.ReconnectResult), rawValue);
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
            container = new SollaRix.Services.Containers.Credentials.ReconnectResponseContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 DeviceId, 3 OpResult and 4 PushToken of
    /// SetPushTokenContainer in tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.SetPushTokenContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.SetPushTokenContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.SetPushTokenContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // DeviceId at tag 2 sits between DebugMessage and OpResult because fields are emitted by
        // number, not grouped by type.
        string deviceId = container.DeviceId;
        if (deviceId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(deviceId, writer);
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
        // PushToken is the last tag, 4, and is written only when not null. An empty token still
        // goes out as a zero-length field.
        string pushToken = container.PushToken;
        if (pushToken != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(pushToken, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.SetPushTokenContainer Read(SollaRix.Services.Containers.Credentials.SetPushTokenContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.SetPushTokenContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // DeviceId and PushToken both keep their prior values when ReadString yields
                    // null and are overwritten by any non-null string, including an empty one.
                    text = reader.ReadString();
                    if (text != null) container.DeviceId = text;
                    continue;
                case 3:
                    // OpResult is tag 3 in this container, mapped through the usual table of wire
                    // 0 to 3.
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
                    text = reader.ReadString();
                    if (text != null) container.PushToken = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.SetPushTokenContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of SetSocialNetworkIdRequestContainer in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string deviceId = container.DeviceId;
        if (deviceId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(deviceId, writer);
        }
        // IsForceBind at tag 3 is written only when true, so the reader sees it only as true.
        // False means tag 3 is absent, which leaves the reader's member as it was.
        bool isForceBind = container.IsForceBind;
        if (isForceBind)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isForceBind, writer);
        }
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
        // SocialNetwork is tag 5 and SocialNetworkId tag 6 in this request, after the bool and the
        // OpResult.
        SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork = container.SocialNetwork;
        if ((int)socialNetwork != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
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
        string socialNetworkId = container.SocialNetworkId;
        if (socialNetworkId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(socialNetworkId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer Read(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer();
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
                    if (text != null) container.DeviceId = text;
                    continue;
                case 3:
                    // IsForceBind is set from the varint. If tag 3 never appears, a fresh
                    // container keeps its default.
                    container.IsForceBind = reader.ReadBoolean();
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
                    // SocialNetworks is read from tag 5 for this type. For example, raw 2 gives
                    // GameCenter, while raw 3 throws.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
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
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Credentials.SocialNetworks), rawValue);
                            break;
                    }
                    continue;
                case 6:
                    text = reader.ReadString();
                    // SocialNetworkId is tag 6 on the request and follows the non-null string
                    // rule.
                    if (text != null) container.SocialNetworkId = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of SetSocialNetworkIdResponseContainer in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer), container.GetType());
        }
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
        // PlayerId and PlayerName at tags 3 and 4 carry plain values, omitted at 0 and at null
        // respectively.
        int playerId = container.PlayerId;
        if (playerId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
        }
        string playerName = container.PlayerName;
        if (playerName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(playerName, writer);
        }
        // SocialNetworkIdResponseType maps Success to 0, AlreadyExist to 1, UnknownError to 2,
        // AccountRebinded to 3 and DeviceRebinded to 4. For example, DeviceRebinded is written as
        // tag 5 with value 4. The numeric-zero member is not written, and any unlisted value
        // throws.
        SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType result = container.Result;
        if ((int)result != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            switch (result)
            {
                case SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.Success:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.AlreadyExist:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.UnknownError:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.AccountRebinded:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.DeviceRebinded:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                    break;
            }
        }
        // SocialNetwork takes the last tag, 6, with the same Facebook 0, GooglePlus 1, GameCenter
        // 2 table.
        SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork = container.SocialNetwork;
        if ((int)socialNetwork != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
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
    /// Writes fields 1 to 7 of ResProdactionInfoItemContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer), container.GetType());
        }
        // Amount and Capacity are longs written as varints with WriteInt64 at tags 1 and 2, and 0L
        // is left out. A value above int.MaxValue, such as 3,000,000,000, still fits and takes
        // five bytes after the header.
        long amount = container.Amount;
        if (amount != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(amount, writer);
        }
        long capacity = container.Capacity;
        if (capacity != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(capacity, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // GenTimeSpan at tag 4 is a nested TimeSpan message, skipped when zero.
        System.TimeSpan genTimeSpan = container.GenTimeSpan;
        if (genTimeSpan != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(genTimeSpan, writer);
        }
        // IsBoosted at tag 5 is sent only when true.
        bool isBoosted = container.IsBoosted;
        if (isBoosted)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isBoosted, writer);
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
        // PlayerTowerBuildingId ends this item at tag 7, omitted at 0.
        // TowerBuildingsInfoItemContainer carries the same member at tag 5.
        int playerTowerBuildingId = container.PlayerTowerBuildingId;
        if (playerTowerBuildingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerTowerBuildingId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer Read(SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // ReadInt64 takes the full 64-bit varint, so Amount and Capacity round-trip
                    // values beyond the int range unchanged.
                    container.Amount = reader.ReadInt64();
                    continue;
                case 2:
                    container.Capacity = reader.ReadInt64();
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 4:
                    // GenTimeSpan is read back from its nested message. An absent tag 4 leaves the
                    // prior value.
                    container.GenTimeSpan = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 5:
                    // IsBoosted is set from the varint. Since the writer sends only true, absence
                    // is how false arrives from it.
                    container.IsBoosted = reader.ReadBoolean();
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
                    // PlayerTowerBuildingId is assigned with no zero check, so an explicit 0
                    // overwrites a prior id.
                    container.PlayerTowerBuildingId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of ServiceInfoContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Debug.ServiceInfoContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Debug.ServiceInfoContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Debug.ServiceInfoContainer), container.GetType());
        }
        // Four of the six tags are repeated nested messages: BoostInfo at 1, BuildingsInfo at 2,
        // OnlineInfo at 4 and ResGeneratorsInfo at 6. Each entry is its own length-delimited field
        // written by the Write overload for its item type, so a list of three boosts yields three
        // tag 1 fields in a row.
        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.BoostInfoItemContainer> boostInfo = container.BoostInfo;
        if (boostInfo != null)
        {
            foreach (SollaRix.Services.Containers.Debug.BoostInfoItemContainer item in boostInfo)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // BuildingsInfo entries are written by the TowerBuildingsInfoItemContainer overload
        // further down, so each entry carries that type's fields 1 to 5 inside its own length
        // prefix.
        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer> buildingsInfo = container.BuildingsInfo;
        if (buildingsInfo != null)
        {
            foreach (SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer item in buildingsInfo)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // DebugMessage falls between the lists at tag 3 because fields are emitted strictly by
        // number, not grouped by kind.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // OnlineInfo entries at tag 4 use the OnlineInfoItemContainer overload of Write, each
        // wrapped in its own sub-item.
        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.OnlineInfoItemContainer> onlineInfo = container.OnlineInfo;
        if (onlineInfo != null)
        {
            foreach (SollaRix.Services.Containers.Debug.OnlineInfoItemContainer item in onlineInfo)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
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
        // ResGeneratorsInfo entries go through the ResProdactionInfoItemContainer Write above. Its
        // exact-type check runs for every entry, so one subclass item anywhere in the list stops
        // the whole write.
        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer> resGeneratorsInfo = container.ResGeneratorsInfo;
        if (resGeneratorsInfo != null)
        {
            foreach (SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer item in resGeneratorsInfo)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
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
    private static SollaRix.Services.Containers.Debug.ServiceInfoContainer Read(SollaRix.Services.Containers.Debug.ServiceInfoContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Debug.ServiceInfoContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Runs of tag 1 append BoostInfoItemContainer entries. Each entry is
                        // bounded by StartSubItem, so the item's own Read handles any unknown tags
                        // inside it, and they cannot spill into the next entry.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.BoostInfoItemContainer> old = container.BoostInfo;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.BoostInfoItemContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Debug.BoostInfoItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Debug.BoostInfoItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        if (!object.ReferenceEquals(old, list)) container.BoostInfo = list;
                    }
                    continue;
                case 2:
                    {
                        // Tag 2 entries are parsed by the TowerBuildingsInfoItemContainer Read
                        // below, with one fresh instance per entry because null is passed.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer> old = container.BuildingsInfo;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        if (!object.ReferenceEquals(old, list)) container.BuildingsInfo = list;
                    }
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 4:
                    {
                        // If tag 4 entries arrive in two separate runs, for example 4, 4, 5, 4,
                        // the second run enters this case again and appends to the list created by
                        // the first, ending with three entries.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.OnlineInfoItemContainer> old = container.OnlineInfo;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.OnlineInfoItemContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Debug.OnlineInfoItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Debug.OnlineInfoItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        if (!object.ReferenceEquals(old, list)) container.OnlineInfo = list;
                    }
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
                case 6:
                    {
                        // ResGeneratorsInfo entries use the ResProdactionInfoItemContainer Read
                        // above. An empty entry still adds a default item, because that Read
                        // builds one when it sees no fields.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer> old = container.ResGeneratorsInfo;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        if (!object.ReferenceEquals(old, list)) container.ResGeneratorsInfo = list;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Debug.ServiceInfoContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of TowerBuildingsInfoItemContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        if (container.GetType() != typeof(SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // EstimatedFinish at tag 2 is a nested TimeSpan message, written only when not zero.
        System.TimeSpan estimatedFinish = container.EstimatedFinish;
        if (estimatedFinish != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(estimatedFinish, writer);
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
        // PlayerNickName at tag 4 is a length-prefixed string, skipped when null.
        string playerNickName = container.PlayerNickName;
        if (playerNickName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(playerNickName, writer);
        }
        int playerTowerBuildingId = container.PlayerTowerBuildingId;
        if (playerTowerBuildingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerTowerBuildingId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer Read(SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // EstimatedFinish is read from the nested message that BclHelpers wrote.
                    container.EstimatedFinish = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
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
                    text = reader.ReadString();
                    // PlayerNickName follows the non-null string rule, so an empty name on the
                    // wire replaces a prior one.
                    if (text != null) container.PlayerNickName = text;
                    continue;
                case 5:
                    // PlayerTowerBuildingId is tag 5 in this item and is assigned directly from
                    // the int32 varint.
                    container.PlayerTowerBuildingId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage and 2 OpResult of EmptyContainer in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.EmptyContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // EmptyContainer carries only DebugMessage and OpResult. With both at their defaults,
        // Write emits nothing, and a nested use of this type becomes a zero-length item.
        if (container.GetType() != typeof(SollaRix.Services.Containers.EmptyContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.EmptyContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // OpResult at tag 2 uses the same wire table as in the other containers. The numeric-zero
        // member is not written, and an unlisted value throws.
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
    private static SollaRix.Services.Containers.EmptyContainer Read(SollaRix.Services.Containers.EmptyContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // For a zero-length payload this loop ends at once, and the fallback after it supplies the
        // instance.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.EmptyContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Raw 0 to 3 become Nop, Ok, Error and Warning, and any other value throws,
                    // just as in every other OpResult case in this class.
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
        // With no fields present, this branch creates and registers the EmptyContainer, so even a
        // message with no bytes at all reads back as a default instance.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.EmptyContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
#pragma warning restore 1591, 0612, 3021
