/*
 * Converts a set of player, achievement, event and resource enums, plus the base container
 * envelope, to and from the protobuf wire format by hand. For an enum, a Write call puts a field-1
 * varint header and then a fixed integer code chosen by an if-chain. The matching Read decodes
 * that integer and maps it back with a switch or if-chain. Unknown members or codes raise an enum
 * exception on both sides. The envelope Read loops over field headers, filling DebugMessage from
 * field 1 and OpResult from field 2 and skipping any other field. The methods are static, share no
 * state, and overload on their first parameter, which the enum readers use only to pick the
 * overload.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Achievement;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.OpponentsElection;
using SollaRix.Services.Enums.Player;
using SollaRix.Services.Interfaces;

// ReSharper disable InconsistentNaming
// ReSharper disable RedundantNameQualifier

    public sealed partial class NetworkContainersSerializer : TypeModel
    {
        /// <summary>
        /// The wire value is the enum's own numeric value, cast directly. The other readers here
        /// map each number to the member with that value one by one. Renumbering AchievementType members
        /// therefore changes what is read. A member outside 0 to 14 is rejected until this range is
        /// widened.
        /// </summary>
        private static AchievementType Read(AchievementType obj, global::ProtoBuf.ProtoReader source)
        {
            // Every accepted number overwrites this value, so the default only survives on the
            // rejection branch, where the enum exception stops the method before the return is
            // reached.
            AchievementType result = default(AchievementType);
            // Decodes the varint payload of the field whose header the caller has already read; a
            // payload byte of 7 yields 7, which is then range-checked below.
            int num = source.ReadInt32();
            // The bounds are inclusive: 0 and 14 pass, while 15 or a negative number such as -1 go
            // to the exception.
            if (num >= 0 && num <= 14)
            {
                // The cast does no mapping of its own, so a wire 3 becomes whatever
                // AchievementType member currently has the numeric value 3.
                result = (AchievementType)num;
            }
            else
            {
                // An out-of-range number is reported with the enum type and the offending value
                // rather than being turned into an unnamed enum value.
                source.ThrowEnumException(typeof(AchievementType), num);
            }
            return result;
        }

        /// <summary>
        /// Each enum writer here emits the value as field 1 with varint wire type. Each matching
        /// Read takes only the number, whose header the caller has already consumed. Wire numbers
        /// are the C# numeric values: Facebook 0, GooglePlus 1, GameCenter 2.
        /// </summary>
        private static void Write(SocialNetworks obj, global::ProtoBuf.ProtoWriter dest)
        {
            // For field 1 with varint wire type, the tag byte is (1 << 3) | 0 = 0x08, so
            // GooglePlus goes out as the two bytes 08 01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Facebook is written explicitly as 0 rather than omitted, so the field is always
            // present. This differs from the envelope's OpResult.
            if (obj != SocialNetworks.Facebook)
            {
                // Facebook has already been handled, so the chain tests the remaining members in
                // wire order, and each match writes its code and returns at once.
                if (obj == SocialNetworks.GooglePlus)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    return;
                }
                if (obj != SocialNetworks.GameCenter)
                {
                    // The field header was written before this test, so when this throws, the tag
                    // is already in the output with no value after it.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                    return;
                }
                // Reached only after both earlier tests fail and GameCenter matches, giving code
                // 2.
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// The incoming obj is never read; the result is built purely from the wire number.
        /// </summary>
        private static SocialNetworks Read(SocialNetworks obj, global::ProtoBuf.ProtoReader source)
        {
            SocialNetworks result = default(SocialNetworks);
            int num = source.ReadInt32();
            // Zero is tested first because the writer always emits 0 for Facebook instead of
            // dropping the field.
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        // Any code other than 0, 1 or 2, for example 3 or -1, ends here and no
                        // member is returned.
                        source.ThrowEnumException(typeof(SocialNetworks), num);
                    }
                    else
                    {
                        result = SocialNetworks.GameCenter;
                    }
                }
                else
                {
                    result = SocialNetworks.GooglePlus;
                }
            }
            else
            {
                result = SocialNetworks.Facebook;
            }
            return result;
        }

        /// <summary>
        /// Wire codes are None 0, Success 1, ErrorAchievementNotFound 2,
        /// ErrorAchievementNotCompleted 3, ErrorRewardAlreadyTaken 4, ErrorUnknown 5. Read below
        /// must use the same table. A new member written without a code throws rather than sending
        /// a guessed number.
        /// </summary>
        private static void Write(TakeAchievementRewardResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Tag 0x08 again; with codes 0 to 5 the value always fits in one varint byte, so every
            // result costs two bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // None is written as an explicit 0, so a reader always sees this field even when the
            // result is the zero member.
            if (obj != TakeAchievementRewardResult.None)
            {
                if (obj != TakeAchievementRewardResult.Success)
                {
                    if (obj != TakeAchievementRewardResult.ErrorAchievementNotFound)
                    {
                        if (obj != TakeAchievementRewardResult.ErrorAchievementNotCompleted)
                        {
                            if (obj != TakeAchievementRewardResult.ErrorRewardAlreadyTaken)
                            {
                                if (obj != TakeAchievementRewardResult.ErrorUnknown)
                                {
                                    // A member outside the six listed ones stops serialization
                                    // here, after the header has already been written.
                                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                                    return;
                                }
                                // ErrorUnknown is the last and deepest test, and reaching it means
                                // five earlier inequality tests have passed.
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                                return;
                            }
                            else
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            }
                        }
                        else
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// Decodes the code that the writer above produced; obj is ignored.
        /// </summary>
        private static TakeAchievementRewardResult Read(TakeAchievementRewardResult obj, global::ProtoBuf.ProtoReader source)
        {
            TakeAchievementRewardResult result = default(TakeAchievementRewardResult);
            int num = source.ReadInt32();
            // The switch mirrors the writer's 0 to 5 table one case per member, so adding a member
            // means adding both a writer branch and a case here.
            switch (num)
            {
                case 0:
                    result = TakeAchievementRewardResult.None;
                    break;
                case 1:
                    result = TakeAchievementRewardResult.Success;
                    break;
                case 2:
                    result = TakeAchievementRewardResult.ErrorAchievementNotFound;
                    break;
                case 3:
                    result = TakeAchievementRewardResult.ErrorAchievementNotCompleted;
                    break;
                case 4:
                    result = TakeAchievementRewardResult.ErrorRewardAlreadyTaken;
                    break;
                case 5:
                    result = TakeAchievementRewardResult.ErrorUnknown;
                    break;
                default:
                    // Codes such as 6, or any negative value, are rejected, and result would keep
                    // its default only if this call returned.
                    source.ThrowEnumException(typeof(TakeAchievementRewardResult), num);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Login codes run from 0 to 9, Success to ServerMaintenance, each member's own value.
        /// The other result enums number their members differently, so codes must not be copied
        /// between them.
        /// </summary>
        private static void Write(PlayerLoginResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is written first, and each level of the nested chain below then peels off
            // one member in code order.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Success is checked first and is the only member written as 0; each deeper else adds
            // one to the code written.
            if (obj != PlayerLoginResult.Success)
            {
                if (obj != PlayerLoginResult.Banned)
                {
                    if (obj != PlayerLoginResult.AlreadyLogin)
                    {
                        if (obj != PlayerLoginResult.InvalidPassword)
                        {
                            if (obj != PlayerLoginResult.PlayerNotFound)
                            {
                                if (obj != PlayerLoginResult.PlayerUnderAttack)
                                {
                                    if (obj != PlayerLoginResult.AttackEnded)
                                    {
                                        // IncorrectClientVersion is reached after seven failed
                                        // tests (Success through AttackEnded), which is why its
                                        // branch writes 7.
                                        if (obj != PlayerLoginResult.IncorrectClientVersion)
                                        {
                                            if (obj != PlayerLoginResult.IncorrectClientPlatform)
                                            {
                                                if (obj != PlayerLoginResult.ServerMaintenance)
                                                {
                                                    // A value matching none of the ten members stops
                                                    // serialization after the header has been written.
                                                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                                                    return;
                                                }
                                                // Code 9 is the largest login code and still under
                                                // 128, so the value is one varint byte and the whole
                                                // field is 08 09.
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                                                return;
                                            }
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                                            return;
                                        }
                                        else
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                                        }
                                    }
                                    else
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                                    }
                                    return;
                                }
                                else
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                                }
                                return;
                            }
                            else
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            }
                            return;
                        }
                        else
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// Must stay in step with the writer's 0 to 9 table. Any other number raises an enum
        /// exception.
        /// </summary>
        private static PlayerLoginResult Read(PlayerLoginResult obj, global::ProtoBuf.ProtoReader source)
        {
            // obj is not used; the table below is the only source of the mapping.
            PlayerLoginResult result = default(PlayerLoginResult);
            int num = source.ReadInt32();
            // The case order follows the code order from 0 to 9, and a login response decoded with
            // 9 yields ServerMaintenance.
            switch (num)
            {
                case 0:
                    result = PlayerLoginResult.Success;
                    break;
                case 1:
                    result = PlayerLoginResult.Banned;
                    break;
                case 2:
                    result = PlayerLoginResult.AlreadyLogin;
                    break;
                case 3:
                    result = PlayerLoginResult.InvalidPassword;
                    break;
                case 4:
                    result = PlayerLoginResult.PlayerNotFound;
                    break;
                case 5:
                    result = PlayerLoginResult.PlayerUnderAttack;
                    break;
                case 6:
                    result = PlayerLoginResult.AttackEnded;
                    break;
                case 7:
                    result = PlayerLoginResult.IncorrectClientVersion;
                    break;
                case 8:
                    result = PlayerLoginResult.IncorrectClientPlatform;
                    break;
                case 9:
                    result = PlayerLoginResult.ServerMaintenance;
                    break;
                default:
                    // Anything outside 0 to 9, such as 10, is reported with the raw number.
                    source.ThrowEnumException(typeof(PlayerLoginResult), num);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Migration codes are Success 0, ErrorPlayerNotFound 1, ErrorNotYourPlayer 2,
        /// ErrorUnknown 3. A code of 4 or more is rejected.
        /// </summary>
        private static MigratePlayerResponseType Read(MigratePlayerResponseType obj, global::ProtoBuf.ProtoReader source)
        {
            // The default holds only until a recognized code is matched; rejected codes never
            // reach the return.
            MigratePlayerResponseType result = default(MigratePlayerResponseType);
            int num = source.ReadInt32();
            // Success is code 0 and is checked first, and each nested test then looks for the next
            // code in turn.
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            // Reached for 4 and above and for negative numbers alike.
                            source.ThrowEnumException(typeof(MigratePlayerResponseType), num);
                        }
                        else
                        {
                            result = MigratePlayerResponseType.ErrorUnknown;
                        }
                    }
                    else
                    {
                        result = MigratePlayerResponseType.ErrorNotYourPlayer;
                    }
                }
                else
                {
                    result = MigratePlayerResponseType.ErrorPlayerNotFound;
                }
            }
            else
            {
                result = MigratePlayerResponseType.Success;
            }
            return result;
        }

        /// <summary>
        /// Writes the same four-code table that Read above decodes, so the two methods must be
        /// changed together.
        /// </summary>
        private static void Write(MigratePlayerResponseType obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Tag 0x08, then one byte: ErrorNotYourPlayer becomes 08 02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            if (obj != MigratePlayerResponseType.Success)
            {
                if (obj != MigratePlayerResponseType.ErrorPlayerNotFound)
                {
                    if (obj != MigratePlayerResponseType.ErrorNotYourPlayer)
                    {
                        if (obj != MigratePlayerResponseType.ErrorUnknown)
                        {
                            // A member with no code here stops serialization after the header has
                            // been written.
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                            return;
                        }
                        // ErrorUnknown gets 3 and then falls through to the shared return below.
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// PlayerTypes uses 1 for Human and 2 for Pc. A 0 on the wire is not accepted and
        /// raises an enum exception.
        /// </summary>
        private static PlayerTypes Read(PlayerTypes obj, global::ProtoBuf.ProtoReader source)
        {
            // The default is numeric zero, which is not an accepted wire code here; it can only
            // remain on the rejection path.
            PlayerTypes result = default(PlayerTypes);
            int num = source.ReadInt32();
            // Human (1) is tested before Pc (2), which is the reverse of the order the writer
            // tests them.
            if (num != 1)
            {
                if (num != 2)
                {
                    // Rejects 0, which an unset or zero-valued field would carry, as well as 3 and
                    // above.
                    source.ThrowEnumException(typeof(PlayerTypes), num);
                }
                else
                {
                    result = PlayerTypes.Pc;
                }
            }
            else
            {
                result = PlayerTypes.Human;
            }
            return result;
        }

        /// <summary>
        /// Unlike most enums here, this table has no code 0, so PlayerTypes always goes out as 08
        /// 01 or 08 02.
        /// </summary>
        private static void Write(PlayerTypes obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Pc is tested first but still maps to 2. The order of the tests does not change
            // the numbers written.
            if (obj != PlayerTypes.Pc)
            {
                if (obj != PlayerTypes.Human)
                {
                    // Any member other than Pc or Human stops serialization after the header has
                    // been written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                    return;
                }
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
            }
        }

        /// <summary>
        /// Reconnect codes are Success 0, PlayerNotFoundInGame 1, PlayerNotFoundInDb 2,
        /// InvalidToken 3, UnknownError 4.
        /// </summary>
        private static ReconnectResult Read(ReconnectResult obj, global::ProtoBuf.ProtoReader source)
        {
            // obj is ignored; the nested tests check codes 0 to 4 in order.
            ReconnectResult result = default(ReconnectResult);
            int num = source.ReadInt32();
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            if (num != 4)
                            {
                                // Codes of 5 or more and negative codes are reported here.
                                source.ThrowEnumException(typeof(ReconnectResult), num);
                            }
                            else
                            {
                                // UnknownError is the last valid code, 4, and is distinct from the
                                // enum exception raised for unrecognised numbers.
                                result = ReconnectResult.UnknownError;
                            }
                        }
                        else
                        {
                            result = ReconnectResult.InvalidToken;
                        }
                    }
                    else
                    {
                        result = ReconnectResult.PlayerNotFoundInDb;
                    }
                }
                else
                {
                    result = ReconnectResult.PlayerNotFoundInGame;
                }
            }
            else
            {
                result = ReconnectResult.Success;
            }
            return result;
        }

        /// <summary>
        /// The table must match Read above: an InvalidToken written as 3 is decoded back as
        /// InvalidToken only while both methods agree.
        /// </summary>
        private static void Write(ReconnectResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            // With codes 0 to 4, the field is always the tag byte 08 plus one value byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            if (obj != ReconnectResult.Success)
            {
                if (obj != ReconnectResult.PlayerNotFoundInGame)
                {
                    if (obj != ReconnectResult.PlayerNotFoundInDb)
                    {
                        if (obj != ReconnectResult.InvalidToken)
                        {
                            if (obj != ReconnectResult.UnknownError)
                            {
                                // A member not in the five-code table stops serialization after
                                // the header has been written.
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                                return;
                            }
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            return;
                        }
                        else
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                        return;
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// Social network id codes are Success 0, AlreadyExist 1, UnknownError 2,
        /// AccountRebinded 3, DeviceRebinded 4. A 5 is rejected.
        /// </summary>
        private static SocialNetworkIdResponseType Read(SocialNetworkIdResponseType obj, global::ProtoBuf.ProtoReader source)
        {
            // obj is ignored; codes 0 to 4 are matched in order by nested tests.
            SocialNetworkIdResponseType result = default(SocialNetworkIdResponseType);
            int num = source.ReadInt32();
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            if (num != 4)
                            {
                                // Negative codes are rejected here as well as 5 and above.
                                source.ThrowEnumException(typeof(SocialNetworkIdResponseType), num);
                            }
                            else
                            {
                                result = SocialNetworkIdResponseType.DeviceRebinded;
                            }
                        }
                        else
                        {
                            result = SocialNetworkIdResponseType.AccountRebinded;
                        }
                    }
                    else
                    {
                        result = SocialNetworkIdResponseType.UnknownError;
                    }
                }
                else
                {
                    result = SocialNetworkIdResponseType.AlreadyExist;
                }
            }
            else
            {
                result = SocialNetworkIdResponseType.Success;
            }
            return result;
        }

        /// <summary>
        /// Uses the same code order as Read above, so DeviceRebinded is written as 4 and read back
        /// as DeviceRebinded.
        /// </summary>
        private static void Write(SocialNetworkIdResponseType obj, global::ProtoBuf.ProtoWriter dest)
        {
            // For example, AlreadyExist is written as the bytes 08 01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            if (obj != SocialNetworkIdResponseType.Success)
            {
                if (obj != SocialNetworkIdResponseType.AlreadyExist)
                {
                    if (obj != SocialNetworkIdResponseType.UnknownError)
                    {
                        if (obj != SocialNetworkIdResponseType.AccountRebinded)
                        {
                            if (obj != SocialNetworkIdResponseType.DeviceRebinded)
                            {
                                // A member missing from this chain stops serialization after the
                                // header has been written.
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                                return;
                            }
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            return;
                        }
                        else
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                        return;
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// EventTypes has a single wire value, 1 for Raid. 0 and every other number
        /// raise an enum exception.
        /// </summary>
        private static EventTypes Read(EventTypes obj, global::ProtoBuf.ProtoReader source)
        {
            // The default is numeric zero, which this reader never accepts, so it can only be left
            // behind on the rejection path.
            EventTypes result = default(EventTypes);
            int num = source.ReadInt32();
            if (num != 1)
            {
                // With a single valid code, every number other than 1, including 0, is rejected.
                source.ThrowEnumException(typeof(EventTypes), num);
            }
            else
            {
                result = EventTypes.Raid;
            }
            return result;
        }

        /// <summary>
        /// Any member other than Raid throws. A new event kind needs a branch here
        /// and a case in Read.
        /// </summary>
        private static void Write(EventTypes obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Raid always serializes as 08 01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            if (obj != EventTypes.Raid)
            {
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                return;
            }
            global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        }

        /// <summary>
        /// Fills the caller's instance; obj must be non-null, because this code raises a
        /// cannot-create-instance error instead of constructing an IContainer.
        /// </summary>
        private static IContainer Read(IContainer obj, global::ProtoBuf.ProtoReader source)
        {
            // Kept outside the loop, so if field 2 occurs more than once, each occurrence
            // overwrites the last and the final one wins.
            OperationResult operationResult = default(OperationResult);
            int num;
            // ReadFieldHeader returns the next field number, or 0 or less at the end of the
            // message, which ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Field 1 is the debug text and field 2 the operation result; every other field
                // number takes the skip branch.
                if (num != 1)
                {
                    if (num != 2)
                    {
                        // The null check is repeated in each branch, so a null target fails on the
                        // first field of any kind.
                        if (obj == null)
                        {
                            TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                            obj = null;
                        }
                        // Consumes the unknown field's payload according to its wire type, so the
                        // next ReadFieldHeader starts on a real header; a field 3 is dropped this
                        // way.
                        source.SkipField();
                    }
                    else
                    {
                        if (obj == null)
                        {
                            TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                            obj = null;
                        }
                        // The envelope accepts only codes 0 to 3, Nop to Warning. A code such
                        // as 4, which the richer per-operation result enums use, raises an enum
                        // exception here.
                        int num2 = source.ReadInt32();
                        // Any code that the envelope writer would not produce is rejected, and
                        // OpResult is then left untouched.
                        switch (num2)
                        {
                            case 0:
                                operationResult = OperationResult.Nop;
                                break;
                            case 1:
                                operationResult = OperationResult.Ok;
                                break;
                            case 2:
                                operationResult = OperationResult.Error;
                                break;
                            case 3:
                                operationResult = OperationResult.Warning;
                                break;
                            default:
                                source.ThrowEnumException(typeof(OperationResult), num2);
                                break;
                        }
                        // Assigned only when field 2 is present; otherwise OpResult keeps whatever
                        // value the instance already had.
                        obj.OpResult = operationResult;
                    }
                }
                else
                {
                    // Field 1 carries DebugMessage as a length-delimited string.
                    if (obj == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                        obj = null;
                    }
                    string text = source.ReadString();
                    // A null result leaves any existing DebugMessage in place rather than clearing
                    // it.
                    if (text != null)
                    {
                        obj.DebugMessage = text;
                    }
                }
            }
            // Also covers an empty message, where the loop body never runs and no earlier check
            // has looked at obj.
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                obj = null;
            }
            // The same instance passed in is returned after its fields have been overwritten.
            return obj;
        }

        private static void Write(IContainer obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(IContainer))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(IContainer), obj.GetType());
            }
            // A null DebugMessage is left off the wire entirely, and a reader will then keep its
            // own existing value.
            string debugMessage = obj.DebugMessage;
            if (debugMessage != null)
            {
                // Length-delimited field 1 has the tag (1 << 3) | 2 = 0x0A, followed by the UTF-8
                // byte length and the bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
            }
            OperationResult opResult = obj.OpResult;
            // Nop is never put on the wire. When field 2 is absent, the reader leaves OpResult
            // as it already was on the target instance, so a receiver that expects Nop must
            // start from an instance that already holds it.
            if (opResult != OperationResult.Nop)
            {
                // Field 2 with varint wire type has the tag (2 << 3) | 0 = 0x10, so Error is sent
                // as 10 02 and Warning as 10 03.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                if (opResult != OperationResult.Nop)
                {
                    if (opResult != OperationResult.Ok)
                    {
                        if (opResult != OperationResult.Error)
                        {
                            if (opResult != OperationResult.Warning)
                            {
                                // An OperationResult outside the four named members stops
                                // serialization after the field-2 header.
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, opResult);
                            }
                            else
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                            }
                        }
                        else
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        }
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    }
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                }
            }
        }

        /// <summary>
        /// ResourceTypes starts at 1: Gold 1, Mana 2, Gems 3, Unknown 4. A 0 on the wire is rejected.
        /// </summary>
        private static ResourceTypes Read(ResourceTypes obj, global::ProtoBuf.ProtoReader source)
        {
            // obj is ignored; the table starts at 1, so there is no code 0.
            ResourceTypes result = default(ResourceTypes);
            int num = source.ReadInt32();
            // Gold is matched first as code 1, and each deeper test looks for the next code.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            // Reached for 0, for 5 and above, and for negative numbers.
                            source.ThrowEnumException(typeof(ResourceTypes), num);
                        }
                        else
                        {
                            // Unknown is a valid member with code 4 here, so it is accepted rather
                            // than rejected.
                            result = ResourceTypes.Unknown;
                        }
                    }
                    else
                    {
                        result = ResourceTypes.Gems;
                    }
                }
                else
                {
                    result = ResourceTypes.Mana;
                }
            }
            else
            {
                result = ResourceTypes.Gold;
            }
            return result;
        }

        /// <summary>
        /// Must match Read above: Gold 1, Mana 2, Gems 3, Unknown 4.
        /// </summary>
        private static void Write(ResourceTypes obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Mana, for example, goes out as 08 02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            if (obj != ResourceTypes.Gold)
            {
                if (obj != ResourceTypes.Mana)
                {
                    if (obj != ResourceTypes.Gems)
                    {
                        if (obj != ResourceTypes.Unknown)
                        {
                            // A member outside the four listed stops serialization after the
                            // header has been written.
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                            return;
                        }
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
            }
        }

        /// <summary>
        /// Revenge lookup codes are Unknown 0, Success 1, PlayerUnderShield 2, PlayerIsOnline 3,
        /// PlayerIsRaided 4, and codes outside 0 to 4 raise an enum exception.
        /// </summary>
        private static GetRevengeOpponentResponseResult Read(GetRevengeOpponentResponseResult obj, global::ProtoBuf.ProtoReader source)
        {
            // Unlike ResourceTypes, where Unknown is code 4, Unknown here is code 0, so codes must
            // not be shared between these two enums.
            GetRevengeOpponentResponseResult result = default(GetRevengeOpponentResponseResult);
            int num = source.ReadInt32();
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            if (num != 4)
                            {
                                // Negative numbers and anything from 5 up raise the exception
                                // instead of returning Unknown.
                                source.ThrowEnumException(typeof(GetRevengeOpponentResponseResult), num);
                            }
                            else
                            {
                                result = GetRevengeOpponentResponseResult.PlayerIsRaided;
                            }
                        }
                        else
                        {
                            result = GetRevengeOpponentResponseResult.PlayerIsOnline;
                        }
                    }
                    else
                    {
                        result = GetRevengeOpponentResponseResult.PlayerUnderShield;
                    }
                }
                else
                {
                    result = GetRevengeOpponentResponseResult.Success;
                }
            }
            else
            {
                result = GetRevengeOpponentResponseResult.Unknown;
            }
            return result;
        }

        /// <summary>
        /// Must keep the same table as Read: Unknown 0, Success 1, PlayerUnderShield 2,
        /// PlayerIsOnline 3, PlayerIsRaided 4.
        /// </summary>
        private static void Write(GetRevengeOpponentResponseResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            // For example, PlayerIsOnline is written as the bytes 08 03.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            if (obj != GetRevengeOpponentResponseResult.Unknown)
            {
                if (obj != GetRevengeOpponentResponseResult.Success)
                {
                    if (obj != GetRevengeOpponentResponseResult.PlayerUnderShield)
                    {
                        if (obj != GetRevengeOpponentResponseResult.PlayerIsOnline)
                        {
                            if (obj != GetRevengeOpponentResponseResult.PlayerIsRaided)
                            {
                                // A member not in the five-code table stops serialization after
                                // the header has been written.
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                                return;
                            }
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            return;
                        }
                        else
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                        return;
                    }
                    else
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    return;
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }
    }
