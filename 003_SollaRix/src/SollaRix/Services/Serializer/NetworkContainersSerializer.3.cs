using System;
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.BattleResult;
using SollaRix.Services.Containers.BuildingDonation;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Images;
using SollaRix.Services.Containers.Leaderboards;
using SollaRix.Services.Containers.Loot;
using SollaRix.Services.Containers.News;
using SollaRix.Services.Containers.OpponentsElection;
using SollaRix.Services.Containers.Promotions;
using SollaRix.Services.Containers.Quests;
using SollaRix.Services.Containers.Sale;
using SollaRix.Services.Containers.Shop;
using SollaRix.Services.Containers.SocialNetworkFriends;
using SollaRix.Services.Containers.SpecialOffers;
using SollaRix.Services.Containers.Troops;
using SollaRix.Services.Containers.Vip;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Achievement;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Images;
using SollaRix.Services.Enums.Leaderboards;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.News;
using SollaRix.Services.Enums.OpponentsElection;
using SollaRix.Services.Enums.Player;
using SollaRix.Services.Enums.Promotions;
using SollaRix.Services.Enums.Quests;
using SollaRix.Services.Enums.Sale;
using SollaRix.Services.Enums.Shop;
using SollaRix.Services.Enums.SocialNetworkFriends;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Models.Battle;
using SollaRix.Services.Models.BattleResult;
using SollaRix.Services.Models.Buildings;
using SollaRix.Services.Models.Charging;
using SollaRix.Services.Models.OpponentsElection;
using SollaRix.Services.Models.Player;
using SollaRix.Services.Models.Quests;
using SollaRix.Services.NetworkContainers.New;
using SollaRix.Services.Robot;

// ReSharper disable InconsistentNaming
// ReSharper disable RedundantNameQualifier

namespace SollaRix.Services.Serializer
{
    public sealed partial class NetworkContainersSerializer : TypeModel
    {
        /// <summary>
        /// The wire value is the enum's own numeric value, cast directly. The other readers here
        /// map each number to a member by name instead. Renumbering AchievementType members
        /// therefore changes what is read. A member outside 0 to 14 is rejected until this range is
        /// widened.
        /// </summary>
        private static AchievementType Read(AchievementType obj, global::ProtoBuf.ProtoReader source)
        {
            AchievementType result = default(AchievementType);
            int num = source.ReadInt32();
            // For example, 14 becomes whichever member has numeric value 14, while 15 or -1 raises
            // an enum exception.
            if (num >= 0 && num <= 14)
            {
                result = (AchievementType)num;
            }
            else
            {
                source.ThrowEnumException(typeof(AchievementType), num);
            }
            return result;
        }

        /// <summary>
        /// Each enum writer here emits the value as field 1 with varint wire type. Each matching
        /// Read takes only the number, whose header the caller has already consumed. Wire numbers
        /// are fixed by member name, not by the C# numeric value: NotDefined 0, Facebook 1, Vk 2.
        /// </summary>
        private static void Write(SocialNetworks obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            // NotDefined is written explicitly as 0 rather than omitted, so the field is always
            // present. This differs from the envelope's OpResult.
            if (obj != SocialNetworks.NotDefined)
            {
                if (obj == SocialNetworks.Facebook)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    return;
                }
                if (obj != SocialNetworks.Vk)
                {
                    // A member without a wire number cannot be sent. Adding a social network needs
                    // a branch here and a case in Read, or the two sides disagree.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                    return;
                }
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                return;
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
        }

        /// <summary>
        /// Mirrors the writer. Only 0, 1 and 2 are accepted, and any other number raises an enum
        /// exception from protobuf-net.
        /// </summary>
        private static SocialNetworks Read(SocialNetworks obj, global::ProtoBuf.ProtoReader source)
        {
            SocialNetworks result = default(SocialNetworks);
            int num = source.ReadInt32();
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        source.ThrowEnumException(typeof(SocialNetworks), num);
                    }
                    else
                    {
                        result = SocialNetworks.Vk;
                    }
                }
                else
                {
                    result = SocialNetworks.Facebook;
                }
            }
            else
            {
                result = SocialNetworks.NotDefined;
            }
            return result;
        }

        /// <summary>
        /// Wire codes are Success 0, ServerLogicError 1, ServerInternalError 2, BadRequest 3,
        /// CustomError 4, ResourceLimitExceeded 5. Read below must use the same table. A new member
        /// written without a code throws rather than sending a guessed number.
        /// </summary>
        private static void Write(TakeAchievementRewardResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != TakeAchievementRewardResult.Success)
            {
                if (obj != TakeAchievementRewardResult.ServerLogicError)
                {
                    if (obj != TakeAchievementRewardResult.ServerInternalError)
                    {
                        if (obj != TakeAchievementRewardResult.BadRequest)
                        {
                            if (obj != TakeAchievementRewardResult.CustomError)
                            {
                                if (obj != TakeAchievementRewardResult.ResourceLimitExceeded)
                                {
                                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                                    return;
                                }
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
        /// Inverse of the writer's table. Codes above 5 or below 0 raise an enum exception.
        /// </summary>
        private static TakeAchievementRewardResult Read(TakeAchievementRewardResult obj, global::ProtoBuf.ProtoReader source)
        {
            TakeAchievementRewardResult result = default(TakeAchievementRewardResult);
            int num = source.ReadInt32();
            switch (num)
            {
                case 0:
                    result = TakeAchievementRewardResult.Success;
                    break;
                case 1:
                    result = TakeAchievementRewardResult.ServerLogicError;
                    break;
                case 2:
                    result = TakeAchievementRewardResult.ServerInternalError;
                    break;
                case 3:
                    result = TakeAchievementRewardResult.BadRequest;
                    break;
                case 4:
                    result = TakeAchievementRewardResult.CustomError;
                    break;
                case 5:
                    result = TakeAchievementRewardResult.ResourceLimitExceeded;
                    break;
                default:
                    source.ThrowEnumException(typeof(TakeAchievementRewardResult), num);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Login codes run from 0 to 8. VkAccessTokenInvalid takes 6, which pushes CustomError to 7
        /// and ResourceLimitExceeded to 8. The same member names carry different numbers in the
        /// other result enums, so codes must not be copied between them.
        /// </summary>
        private static void Write(PlayerLoginResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != PlayerLoginResult.Success)
            {
                if (obj != PlayerLoginResult.BadRequest)
                {
                    if (obj != PlayerLoginResult.Failed)
                    {
                        if (obj != PlayerLoginResult.SessionNotExists)
                        {
                            if (obj != PlayerLoginResult.ServerInternalError)
                            {
                                if (obj != PlayerLoginResult.ServerLogicError)
                                {
                                    if (obj != PlayerLoginResult.VkAccessTokenInvalid)
                                    {
                                        if (obj != PlayerLoginResult.CustomError)
                                        {
                                            if (obj != PlayerLoginResult.ResourceLimitExceeded)
                                            {
                                                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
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
        /// Must stay in step with the writer's 0 to 8 table. Any other number raises an enum
        /// exception.
        /// </summary>
        private static PlayerLoginResult Read(PlayerLoginResult obj, global::ProtoBuf.ProtoReader source)
        {
            PlayerLoginResult result = default(PlayerLoginResult);
            int num = source.ReadInt32();
            switch (num)
            {
                case 0:
                    result = PlayerLoginResult.Success;
                    break;
                case 1:
                    result = PlayerLoginResult.BadRequest;
                    break;
                case 2:
                    result = PlayerLoginResult.Failed;
                    break;
                case 3:
                    result = PlayerLoginResult.SessionNotExists;
                    break;
                case 4:
                    result = PlayerLoginResult.ServerInternalError;
                    break;
                case 5:
                    result = PlayerLoginResult.ServerLogicError;
                    break;
                case 6:
                    result = PlayerLoginResult.VkAccessTokenInvalid;
                    break;
                case 7:
                    result = PlayerLoginResult.CustomError;
                    break;
                case 8:
                    result = PlayerLoginResult.ResourceLimitExceeded;
                    break;
                default:
                    source.ThrowEnumException(typeof(PlayerLoginResult), num);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Migration codes are Success 0, InvalidRequest 1, NotConnected 2, DBError 3. A code of 4
        /// or more is rejected.
        /// </summary>
        private static MigratePlayerResponseType Read(MigratePlayerResponseType obj, global::ProtoBuf.ProtoReader source)
        {
            MigratePlayerResponseType result = default(MigratePlayerResponseType);
            int num = source.ReadInt32();
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            source.ThrowEnumException(typeof(MigratePlayerResponseType), num);
                        }
                        else
                        {
                            result = MigratePlayerResponseType.DBError;
                        }
                    }
                    else
                    {
                        result = MigratePlayerResponseType.NotConnected;
                    }
                }
                else
                {
                    result = MigratePlayerResponseType.InvalidRequest;
                }
            }
            else
            {
                result = MigratePlayerResponseType.Success;
            }
            return result;
        }

        /// <summary>
        /// Same table as Read above. A member added to MigratePlayerResponseType throws here until
        /// it gets a code on both sides.
        /// </summary>
        private static void Write(MigratePlayerResponseType obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != MigratePlayerResponseType.Success)
            {
                if (obj != MigratePlayerResponseType.InvalidRequest)
                {
                    if (obj != MigratePlayerResponseType.NotConnected)
                    {
                        if (obj != MigratePlayerResponseType.DBError)
                        {
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                            return;
                        }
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
        /// PlayerTypes uses 1 for People and 2 for Robot. A 0 on the wire is not accepted and
        /// raises an enum exception.
        /// </summary>
        private static PlayerTypes Read(PlayerTypes obj, global::ProtoBuf.ProtoReader source)
        {
            PlayerTypes result = default(PlayerTypes);
            int num = source.ReadInt32();
            if (num != 1)
            {
                if (num != 2)
                {
                    source.ThrowEnumException(typeof(PlayerTypes), num);
                }
                else
                {
                    result = PlayerTypes.Robot;
                }
            }
            else
            {
                result = PlayerTypes.People;
            }
            return result;
        }

        private static void Write(PlayerTypes obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            // Robot is tested first but still maps to 2. The order of the tests does not change
            // the numbers written.
            if (obj != PlayerTypes.Robot)
            {
                if (obj != PlayerTypes.People)
                {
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
        /// Reconnect codes are Success 0, InternalError 1, BadRequest 2, Failed 3,
        /// ResourceLimitExceeded 4. This enum has no CustomError.
        /// </summary>
        private static ReconnectResult Read(ReconnectResult obj, global::ProtoBuf.ProtoReader source)
        {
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
                                source.ThrowEnumException(typeof(ReconnectResult), num);
                            }
                            else
                            {
                                result = ReconnectResult.ResourceLimitExceeded;
                            }
                        }
                        else
                        {
                            result = ReconnectResult.Failed;
                        }
                    }
                    else
                    {
                        result = ReconnectResult.BadRequest;
                    }
                }
                else
                {
                    result = ReconnectResult.InternalError;
                }
            }
            else
            {
                result = ReconnectResult.Success;
            }
            return result;
        }

        /// <summary>
        /// Must match Read's table. An unmapped member raises an enum exception instead of being
        /// written.
        /// </summary>
        private static void Write(ReconnectResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != ReconnectResult.Success)
            {
                if (obj != ReconnectResult.InternalError)
                {
                    if (obj != ReconnectResult.BadRequest)
                    {
                        if (obj != ReconnectResult.Failed)
                        {
                            if (obj != ReconnectResult.ResourceLimitExceeded)
                            {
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
        /// Social network id codes are Success 0, Failed 1, BadRequest 2, InternalError 3,
        /// CustomError 4. This enum has no ResourceLimitExceeded, so 5 is rejected.
        /// </summary>
        private static SocialNetworkIdResponseType Read(SocialNetworkIdResponseType obj, global::ProtoBuf.ProtoReader source)
        {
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
                                source.ThrowEnumException(typeof(SocialNetworkIdResponseType), num);
                            }
                            else
                            {
                                result = SocialNetworkIdResponseType.CustomError;
                            }
                        }
                        else
                        {
                            result = SocialNetworkIdResponseType.InternalError;
                        }
                    }
                    else
                    {
                        result = SocialNetworkIdResponseType.BadRequest;
                    }
                }
                else
                {
                    result = SocialNetworkIdResponseType.Failed;
                }
            }
            else
            {
                result = SocialNetworkIdResponseType.Success;
            }
            return result;
        }

        /// <summary>
        /// Same numbering as Read above. Both must change together.
        /// </summary>
        private static void Write(SocialNetworkIdResponseType obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != SocialNetworkIdResponseType.Success)
            {
                if (obj != SocialNetworkIdResponseType.Failed)
                {
                    if (obj != SocialNetworkIdResponseType.BadRequest)
                    {
                        if (obj != SocialNetworkIdResponseType.InternalError)
                        {
                            if (obj != SocialNetworkIdResponseType.CustomError)
                            {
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
        /// EventTypes has a single wire value, 1 for CapitalHallUpgrade. 0 and every other number
        /// raise an enum exception.
        /// </summary>
        private static EventTypes Read(EventTypes obj, global::ProtoBuf.ProtoReader source)
        {
            EventTypes result = default(EventTypes);
            int num = source.ReadInt32();
            if (num != 1)
            {
                source.ThrowEnumException(typeof(EventTypes), num);
            }
            else
            {
                result = EventTypes.CapitalHallUpgrade;
            }
            return result;
        }

        /// <summary>
        /// Any member other than CapitalHallUpgrade throws. A new event kind needs a branch here
        /// and a case in Read.
        /// </summary>
        private static void Write(EventTypes obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != EventTypes.CapitalHallUpgrade)
            {
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                return;
            }
            global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        }

        /// <summary>
        /// Fills an existing envelope instance from field 1 (DebugMessage, string) and field 2
        /// (OpResult, varint). An interface cannot be instantiated, so a null obj fails as soon as
        /// a field is met or the input ends. Fields absent from the stream leave the instance's
        /// current values untouched.
        /// </summary>
        private static IContainer Read(IContainer obj, global::ProtoBuf.ProtoReader source)
        {
            OperationResult operationResult = default(OperationResult);
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    // Any field number other than 1 or 2 is skipped, so envelopes carrying extra
                    // fields still read. A null obj still fails first.
                    if (num != 2)
                    {
                        if (obj == null)
                        {
                            TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                            obj = null;
                        }
                        source.SkipField();
                    }
                    else
                    {
                        if (obj == null)
                        {
                            TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                            obj = null;
                        }
                        // The envelope accepts only codes 0 to 3. A code such as 4, which the
                        // richer per-operation result enums use for CustomError or
                        // ResourceLimitExceeded, raises an enum exception here.
                        int num2 = source.ReadInt32();
                        switch (num2)
                        {
                            case 0:
                                operationResult = OperationResult.Success;
                                break;
                            case 1:
                                operationResult = OperationResult.ServerLogicError;
                                break;
                            case 2:
                                operationResult = OperationResult.ServerInternalError;
                                break;
                            case 3:
                                operationResult = OperationResult.BadRequest;
                                break;
                            default:
                                source.ThrowEnumException(typeof(OperationResult), num2);
                                break;
                        }
                        // The default branch above throws, so an unknown code never reaches this
                        // assignment.
                        obj.OpResult = operationResult;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                        obj = null;
                    }
                    string text = source.ReadString();
                    // A null string leaves any DebugMessage already on the instance in place.
                    if (text != null)
                    {
                        obj.DebugMessage = text;
                    }
                }
            }
            // On empty input the loop body never runs and this check is reached directly. A null
            // obj fails here rather than being returned as null.
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IContainer));
                obj = null;
            }
            return obj;
        }

        private static void Write(IContainer obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(IContainer))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(IContainer), obj.GetType());
            }
            string debugMessage = obj.DebugMessage;
            // A null DebugMessage writes no field 1 at all. An empty string is still written as a
            // zero-length field.
            if (debugMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
            }
            OperationResult opResult = obj.OpResult;
            // Success is never put on the wire. When field 2 is absent, the reader leaves OpResult
            // as it already was on the target instance, so a receiver that expects Success must
            // start from an instance that already holds it.
            if (opResult != OperationResult.Success)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Varint, dest);
                OperationResult operationResult = opResult;
                if (operationResult != OperationResult.Success)
                {
                    if (operationResult != OperationResult.ServerLogicError)
                    {
                        if (operationResult != OperationResult.ServerInternalError)
                        {
                            if (operationResult != OperationResult.BadRequest)
                            {
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, operationResult);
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
        /// ResourceTypes starts at 1: GoldResource 1, ElixirResource 2, ConstructionResource 3,
        /// SpecialResource 4. A 0 on the wire is rejected.
        /// </summary>
        private static ResourceTypes Read(ResourceTypes obj, global::ProtoBuf.ProtoReader source)
        {
            ResourceTypes result = default(ResourceTypes);
            int num = source.ReadInt32();
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            source.ThrowEnumException(typeof(ResourceTypes), num);
                        }
                        else
                        {
                            result = ResourceTypes.SpecialResource;
                        }
                    }
                    else
                    {
                        result = ResourceTypes.ConstructionResource;
                    }
                }
                else
                {
                    result = ResourceTypes.ElixirResource;
                }
            }
            else
            {
                result = ResourceTypes.GoldResource;
            }
            return result;
        }

        /// <summary>
        /// Same 1 to 4 numbering as Read. No member is ever written as 0.
        /// </summary>
        private static void Write(ResourceTypes obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != ResourceTypes.GoldResource)
            {
                if (obj != ResourceTypes.ElixirResource)
                {
                    if (obj != ResourceTypes.ConstructionResource)
                    {
                        if (obj != ResourceTypes.SpecialResource)
                        {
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
        /// Revenge lookup numbering differs from ReconnectResult. Here ResourceLimitExceeded is 3
        /// and CustomError is 4, and codes outside 0 to 4 raise an enum exception.
        /// </summary>
        private static GetRevengeOpponentResponseResult Read(GetRevengeOpponentResponseResult obj, global::ProtoBuf.ProtoReader source)
        {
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
                                source.ThrowEnumException(typeof(GetRevengeOpponentResponseResult), num);
                            }
                            else
                            {
                                result = GetRevengeOpponentResponseResult.CustomError;
                            }
                        }
                        else
                        {
                            result = GetRevengeOpponentResponseResult.ResourceLimitExceeded;
                        }
                    }
                    else
                    {
                        result = GetRevengeOpponentResponseResult.InternalError;
                    }
                }
                else
                {
                    result = GetRevengeOpponentResponseResult.BadRequest;
                }
            }
            else
            {
                result = GetRevengeOpponentResponseResult.Success;
            }
            return result;
        }

        /// <summary>
        /// Must keep the same table as Read: BadRequest 1, InternalError 2, ResourceLimitExceeded
        /// 3, CustomError 4.
        /// </summary>
        private static void Write(GetRevengeOpponentResponseResult obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Varint, dest);
            if (obj != GetRevengeOpponentResponseResult.Success)
            {
                if (obj != GetRevengeOpponentResponseResult.BadRequest)
                {
                    if (obj != GetRevengeOpponentResponseResult.InternalError)
                    {
                        if (obj != GetRevengeOpponentResponseResult.ResourceLimitExceeded)
                        {
                            if (obj != GetRevengeOpponentResponseResult.CustomError)
                            {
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
}
