/*
 * Encodes and decodes the game's network containers in protocol buffer format, as a protobuf-net
 * TypeModel with explicit routines for each type. A static table gives every known container, enum
 * and interface type an integer key, and the static constructor fills it once before any instance
 * is used. Each container type has a pair of static methods. Write checks that the object is
 * exactly the expected type and then emits each non-default member as a numbered field. Read loops
 * over incoming field headers, creating the object on demand, filling the properties whose field
 * numbers it knows and skipping the rest. A Write and its Read must agree on field numbers and
 * wire types, because a field the reader has no case for is skipped, not rejected.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using SollaRix.Services.Chat.Containers;
using SollaRix.Services.Containers;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Chat;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Debug;
using SollaRix.Services.Containers.Environment;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.Services.Containers.Gems;
using SollaRix.Services.Containers.Inapps;
using SollaRix.Services.Containers.LeaderBoards;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.OpponentElection;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Containers.Raid.Replay.Commands;
using SollaRix.Services.Containers.Raid.Revenge;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Containers.References.CommonProperties;
using SollaRix.Services.Containers.References.Gems;
using SollaRix.Services.Containers.References.LevelsExperience;
using SollaRix.Services.Containers.References.Raid;
using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.Shield;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Damage;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Containers.TowerBuildings.States;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using SollaRix.Services.MapFormats.v1;
using SollaRix.Services.MapFormats.v2Migration;
using SollaRix.Services.MapFormats.v3;
using SollaRix.Services.MapFormats.v4;
using SollaRix.Services.Enums.Achievement;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Player;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.OpponentsElection;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Enums.TowerBuildings;

#pragma warning disable 1591, 0612, 3021


/// <summary>
/// Type serializer
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
  /// <summary>
  /// Maps each known type to the integer key used for it inside this model. Keys run from 6 to 196.
  /// Several types share a key: the three platform inapp data types share 71 with
  /// InappDataContainerBase, and the three replay command types share 93 with
  /// ReplayRaidCommandContainerBase. With those shared keys, 197 entries are added in all, which is
  /// also the initial capacity, so the dictionary never grows during setup.
  /// </summary>
  private static readonly Dictionary<Type, Int32> knownTypes = new Dictionary<Type, Int32>(197);

  /// <summary>
  /// Runs once, before the first use of the class, so the table is complete before any lookup.
  /// Dictionary.Add throws on a repeated type. A repeated or mistyped line here therefore fails in
  /// the static constructor, and the whole serializer becomes unusable. The same key on two lines
  /// is allowed; only a repeated type is not.
  /// </summary>
  static NetworkContainersSerializer()
  {
    // These three concrete inapp types take key 71, the key given to InappDataContainerBase
    // further down. A lookup by any of them returns the base type's key, not a key of its own.
    knownTypes.Add(typeof(SollaRix.Services.Containers.Inapps.AndroidInappDataContainer), 71);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Inapps.DevInappDataContainer), 71);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Inapps.IosInappDataContainer), 71);
    // These three concrete replay command types share key 93 with ReplayRaidCommandContainerBase,
    // added further down, in the same way the inapp types share 71.
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer), 93);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer), 93);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer), 93);
    // From here on the keys follow entry order, one per type, rising by one per line, apart from
    // the two shared keys. Inserting a type in the middle would shift every later key, so any
    // change here must be matched everywhere these keys are used.
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatEmptyContainer), 6);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatErrorContainer), 7);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatLoginRequestContainer), 8);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatLoginResponseContainer), 9);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer), 10);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatNewMessageContainer), 11);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatSendMessageContainer), 12);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer), 13);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer), 14);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer), 15);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.AchievementCompletedContainer), 16);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.AchievementEntryContainer), 17);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.AchievementSocialContainer), 18);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer), 19);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer), 20);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer), 21);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer), 22);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer), 23);
    // BaseContainer has its own key, separate from the containers that appear alongside it in this
    // table.
    knownTypes.Add(typeof(SollaRix.Services.Containers.BaseContainer), 24);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Boost.TbBoostChangeContainer), 25);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Boost.TbBoostInfoContainer), 26);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer), 27);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer), 28);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer), 29);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer), 30);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer), 31);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionsCatalogContainer), 32);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer), 33);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionTypeContainer), 34);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.ChampionTypesListContainer), 35);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer), 36);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.PlayerChampionContainer), 37);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer), 38);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Champions.PlayerChampionsContainer), 39);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Chat.ChatMessageContainer), 40);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Chat.ChatMessagesListContainer), 41);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.CoolDownItem), 42);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.EncryptionConfigContainer), 43);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.FriendInfoContainer), 44);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer), 45);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer), 46);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.IdentityContainer), 47);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer), 48);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer), 49);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.PlayerContainer), 50);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer), 51);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.ReconnectRequestContainer), 52);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.ReconnectResponseContainer), 53);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.SetPushTokenContainer), 54);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer), 55);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer), 56);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.UpdateProfileContainer), 57);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Debug.BoostInfoItemContainer), 58);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Debug.OnlineInfoItemContainer), 59);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer), 60);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Debug.ServiceInfoContainer), 61);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer), 62);
    knownTypes.Add(typeof(SollaRix.Services.Containers.EmptyContainer), 63);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Environment.EnvironmentContainer), 64);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Events.CheckViewedEventsContainer), 65);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Events.EventItemContainer), 66);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Events.EventListContainer), 67);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer), 68);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Gems.GemsOperationContainer), 69);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer), 70);
    // The base inapp type's own line, at the key the three platform types above already use.
    knownTypes.Add(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase), 71);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Inapps.VerifyInappContainer), 72);
    knownTypes.Add(typeof(SollaRix.Services.Containers.LeaderBoards.PlayerItemContainer), 73);
    knownTypes.Add(typeof(SollaRix.Services.Containers.LeaderBoards.PlayersListContainer), 74);
    knownTypes.Add(typeof(SollaRix.Services.Containers.LeaderBoards.PlayerToViewRequestContainer), 75);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Maps.CommonMapContainer), 76);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Maps.MapContainer), 77);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Maps.MapGeneralInfoContainer), 78);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Maps.MapListContainer), 79);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Maps.MapNamesListContainer), 80);
    knownTypes.Add(typeof(SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer), 81);
    knownTypes.Add(typeof(SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer), 82);
    knownTypes.Add(typeof(SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer), 83);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Packet), 84);
    knownTypes.Add(typeof(SollaRix.Services.Containers.PacketCmdItem), 85);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.ChampionGraveContainer), 86);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.InstantEnergyRestoreContainer), 87);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Maps.PlayerRaidMapContainer), 88);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Maps.PveRaidMapContainer), 89);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer), 90);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.RaidReplayRequestContainer), 91);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.RaidStartContainer), 92);
    // The base replay command type's own line, at the key the three command types at the top of
    // the table already use.
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase), 93);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer), 94);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer), 95);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.ReplayPlayerInfoContainer), 96);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.ReplayResourcesItemContainer), 97);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Replay.ReplayResourcesListContainer), 98);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Revenge.CommitRevengeRequestContainer), 99);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Revenge.CommitRevengeResponseContainer), 100);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer), 101);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.RobberryContainer), 102);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.SpentEnergyContainer), 103);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.StructureDamageContainer), 104);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Raid.TotalRaidContainer), 105);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Chars.TowerBuildingCharInfoContainer), 106);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer), 107);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer), 108);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer), 109);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.DesignDataContainer), 110);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer), 111);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer), 112);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer), 113);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer), 114);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer), 115);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer), 116);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer), 117);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer), 118);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Shield.ShieldEntryContainer), 119);
    knownTypes.Add(typeof(SollaRix.Services.Containers.References.Shield.ShieldListContainer), 120);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Sequences.SequenceItemContainer), 121);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Sequences.SequenceItemListContainer), 122);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Shield.ShieldProcessContainer), 123);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer), 124);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer), 125);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer), 126);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer), 127);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer), 128);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer), 129);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer), 130);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer), 131);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer), 132);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer), 133);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer), 134);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer), 135);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry), 136);
    knownTypes.Add(typeof(SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo), 137);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.BallistaMissileContainer), 138);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.BallistaTrapContainer), 139);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.CoalsTrapContainer), 140);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer), 141);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer), 142);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer), 143);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.FlametowerTrapContainer), 144);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.FloorminesTrapContainer), 145);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer), 146);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer), 147);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.ThreadmillTrapContainer), 148);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer), 149);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer), 150);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Traps.WallminesTrapContainer), 151);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.BombContainer), 152);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.DashContainer), 153);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer), 154);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer), 155);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.FlightContainer), 156);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.InvisibilityContainer), 157);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.RageContainer), 158);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.ShieldBlockContainer), 159);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.ShieldRushContainer), 160);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.SnawBallContainer), 161);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.TimeDilationContainer), 162);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer), 163);
    // Shared value types and the four map format versions follow. Each map version has a separate
    // key, so v1, v2Migration, v3 and v4 Map are distinct types to this model even though they
    // share a simple name.
    knownTypes.Add(typeof(SollaRix.Services.GameResources), 164);
    knownTypes.Add(typeof(SollaRix.Services.IntVector2), 165);
    knownTypes.Add(typeof(SollaRix.Services.MapFormats.v1.Map), 166);
    knownTypes.Add(typeof(SollaRix.Services.MapFormats.v2Migration.Map), 167);
    knownTypes.Add(typeof(SollaRix.Services.MapFormats.v3.Map), 168);
    knownTypes.Add(typeof(SollaRix.Services.MapFormats.v4.Map), 169);
    knownTypes.Add(typeof(SollaRix.Services.Pointer), 170);
    knownTypes.Add(typeof(SollaRix.Services.Structure), 171);
    knownTypes.Add(typeof(SollaRix.Services.Tile), 172);
    // Enums are registered as well, from here on, so they also resolve to keys in the same table
    // as the containers.
    knownTypes.Add(typeof(SollaRix.Services.Enums.Platform), 173);
    knownTypes.Add(typeof(SollaRix.Services.Chat.Containers.ChatLoginResult), 174);
    knownTypes.Add(typeof(SollaRix.Services.Chat.ChatMessageType), 175);
    knownTypes.Add(typeof(SollaRix.Services.Chat.ChatRoomTypes), 176);
    // Some enums appear without a namespace; they come from the namespaces imported at the top of
    // the file.
    knownTypes.Add(typeof(OperationResult), 177);
    knownTypes.Add(typeof(AchievementType), 178);
    knownTypes.Add(typeof(SocialNetworks), 179);
    knownTypes.Add(typeof(TakeAchievementRewardResult), 180);
    knownTypes.Add(typeof(PlayerLoginResult), 181);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.MigratePlayerResponseType), 182);
    knownTypes.Add(typeof(PlayerTypes), 183);
    knownTypes.Add(typeof(ReconnectResult), 184);
    knownTypes.Add(typeof(SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType), 185);
    knownTypes.Add(typeof(EventTypes), 186);
    // Interface types also get keys. IContainer has 187, and the trap and ultimate data interfaces
    // at the end of the table have 195 and 196.
    knownTypes.Add(typeof(SollaRix.Services.Interfaces.IContainer), 187);
    knownTypes.Add(typeof(SollaRix.Services.Enums.ResourceTypes), 188);
    knownTypes.Add(typeof(GetRevengeOpponentResponseResult), 189);
    knownTypes.Add(typeof(OperationTypes), 190);
    knownTypes.Add(typeof(RaidClass), 191);
    knownTypes.Add(typeof(TbTypes), 192);
    knownTypes.Add(typeof(TbOperations), 193);
    knownTypes.Add(typeof(TbDevelopResultTypes), 194);
    knownTypes.Add(typeof(ITrapDataContainer), 195);
    knownTypes.Add(typeof(IUltimateDataContainer), 196);
  }
  /// <summary>
  /// Creates a new <see cref="NetworkContainersSerializer"/> instance.
  /// </summary>
  public NetworkContainersSerializer()
  {
  }

  /// <summary>
  /// ChatEmptyContainer has no serialized members, so a valid instance produces an empty message
  /// body. The only work is the exact-type check.
  /// </summary>
  private static void Write(SollaRix.Services.Chat.Containers.ChatEmptyContainer obj, global::ProtoBuf.ProtoWriter dest)
  {
    // Compares exact runtime types, so a subclass instance is rejected here rather than written as
    // if it were the base. ThrowUnexpectedSubtype is the TypeModel helper that raises the error
    // for that case.
    if(obj.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatEmptyContainer))
    {
      ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatEmptyContainer), obj.GetType());
    }
  }

  /// <summary>
  /// Used both to build a new object (obj null) and to merge into an existing one. Every field is
  /// skipped because the type defines none. The result is never null.
  /// </summary>
  private static SollaRix.Services.Chat.Containers.ChatEmptyContainer Read(SollaRix.Services.Chat.Containers.ChatEmptyContainer obj, global::ProtoBuf.ProtoReader source)
  {
    int num;
    // ReadFieldHeader returns the next field number, or zero when the message ends, so the loop
    // runs once per incoming field. For an empty body it does not run at all.
    while((num = source.ReadFieldHeader()) > 0)
    {
      // The object is created on the first field when none was passed in. NoteObject registers the
      // new instance with the reader before the field is consumed.
      if(obj == null)
      {
        obj = new SollaRix.Services.Chat.Containers.ChatEmptyContainer();
        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
      }
      // Any field is unknown for this type, so its payload is consumed and discarded. The reader
      // stays aligned on the next header, and data from a newer writer does not break older
      // readers.
      source.SkipField();
    }
    // Covers a body with no fields, for example one produced by the Write above. The caller still
    // receives a fresh, registered instance rather than null.
    if(obj == null)
    {
      obj = new SollaRix.Services.Chat.Containers.ChatEmptyContainer();
      global::ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

  /// <summary>
  /// Writes ErrorMessage as field 1 only when it is non-null. A null message produces an empty
  /// body, which Read turns back into a container whose ErrorMessage is whatever the new object
  /// defaults to.
  /// </summary>
  private static void Write(SollaRix.Services.Chat.Containers.ChatErrorContainer obj, global::ProtoBuf.ProtoWriter dest)
  {
    if(obj.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatErrorContainer))
    {
      ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatErrorContainer), obj.GetType());
    }
    // The property is read once into a local, so the null test and the write both see the same
    // value.
    string __tmp_0 = obj.ErrorMessage;
    if(__tmp_0 != null)
    {
      // Field 1 with the length-delimited String wire type. In protobuf encoding the tag is (1 <<
      // 3) | 2, which is the single byte 10, followed by the UTF-8 length and bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(__tmp_0, dest);
    }
  }

  /// <summary>
  /// Reads field 1 into ErrorMessage and skips every other field number. If field 1 appears more
  /// than once, each later value overwrites the earlier one, so the last one wins.
  /// </summary>
  private static SollaRix.Services.Chat.Containers.ChatErrorContainer Read(SollaRix.Services.Chat.Containers.ChatErrorContainer obj, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
      // Recognized field numbers end with continue, so only unrecognized numbers fall through to
      // the skip logic below the switch.
      switch(num)
      {
      case 1:
        if(obj == null)
        {
          obj = new SollaRix.Services.Chat.Containers.ChatErrorContainer();
          global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        // A null result leaves the existing property value in place, which matters when merging
        // into an object the caller supplied.
        string __obj_ErrorMessage = source.ReadString();
        if(__obj_ErrorMessage != null) obj.ErrorMessage = __obj_ErrorMessage;
        continue;
      }
      // Same lazy creation as in the recognized case, so an object full of only unknown fields
      // still yields an instance.
      if(obj == null)
      {
        obj = new SollaRix.Services.Chat.Containers.ChatErrorContainer();
        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
      }
      // Consumes the payload of an unknown field according to its wire type, keeping the reader
      // positioned on the next header.
      source.SkipField();
    }
    // Empty input, or input with no fields, still returns a new registered container.
    if(obj == null)
    {
      obj = new SollaRix.Services.Chat.Containers.ChatErrorContainer();
      global::ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

  /// <summary>
  /// Writes up to three fields: ClientVersion as 1, DeviceId as 2 and Platform as 3. Null strings
  /// and Platform None are left out entirely, so a request with only a device id encodes just field
  /// 2.
  /// </summary>
  private static void Write(SollaRix.Services.Chat.Containers.ChatLoginRequestContainer obj, global::ProtoBuf.ProtoWriter dest)
  {
    if(obj.GetType() != typeof(SollaRix.Services.Chat.Containers.ChatLoginRequestContainer))
    {
      ThrowUnexpectedSubtype(typeof(SollaRix.Services.Chat.Containers.ChatLoginRequestContainer), obj.GetType());
    }
    // Null strings are omitted rather than written as empty. The reader then keeps the property's
    // existing value for a missing field.
    string __tmp_0 = obj.ClientVersion;
    if(__tmp_0 != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(__tmp_0, dest);
    }
    // DeviceId uses field number 2. It must stay in step with case 2 in the Read method below.
    string __tmp_1 = obj.DeviceId;
    if(__tmp_1 != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(__tmp_1, dest);
    }
    SollaRix.Services.Enums.Platform __tmp_2 = obj.Platform;
    // None, the enum's zero, is the default and is never written. A reader that sees no field 3
    // keeps whatever the property already holds, which is None for a new container.
    if(__tmp_2 != SollaRix.Services.Enums.Platform.None)
    {
      // Field 3 uses the Variant wire type. Its tag is (3 << 3) | 0, the byte 24, followed by the
      // enum's integer value as a varint.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      // Only the named Platform values are accepted. Each one is written as its own integer value,
      // so the wire value equals the enum's numeric value.
      switch(__tmp_2)
      {
      case SollaRix.Services.Enums.Platform.Android:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)SollaRix.Services.Enums.Platform.Android, dest);
        break;
      case SollaRix.Services.Enums.Platform.IOS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)SollaRix.Services.Enums.Platform.IOS, dest);
        break;
      case SollaRix.Services.Enums.Platform.None:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)SollaRix.Services.Enums.Platform.None, dest);
        break;
      case SollaRix.Services.Enums.Platform.Dev:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)SollaRix.Services.Enums.Platform.Dev, dest);
        break;
      // A value outside the named members, such as an integer cast to Platform, raises an enum
      // error here after the field header has already gone to the writer.
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, __tmp_2);
        break;
      }
    }
  }

  /// <summary>
  /// Mirrors the Write above, reading fields 1 and 2 as strings and field 3 as a Platform. A field
  /// number it does not handle is skipped. A missing field 3 leaves Platform unchanged.
  /// </summary>
  private static SollaRix.Services.Chat.Containers.ChatLoginRequestContainer Read(SollaRix.Services.Chat.Containers.ChatLoginRequestContainer obj, global::ProtoBuf.ProtoReader source)
  {
    // Declared outside the loop so a repeated field 3 can reuse it. Each occurrence assigns it
    // before use, and the last occurrence wins.
    SollaRix.Services.Enums.Platform __objectValue;
    int num;
    // One pass per field header, in wire order. The fields may arrive in any order, and each case
    // sets only its own property.
    while((num = source.ReadFieldHeader()) > 0)
    {
      switch(num)
      {
      case 1:
        if(obj == null)
        {
          obj = new SollaRix.Services.Chat.Containers.ChatLoginRequestContainer();
          global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        string __obj_ClientVersion = source.ReadString();
        if(__obj_ClientVersion != null) obj.ClientVersion = __obj_ClientVersion;
        continue;
      case 2:
        if(obj == null)
        {
          obj = new SollaRix.Services.Chat.Containers.ChatLoginRequestContainer();
          global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        string __obj_DeviceId = source.ReadString();
        if(__obj_DeviceId != null) obj.DeviceId = __obj_DeviceId;
        continue;
      case 3:
        if(obj == null)
        {
          obj = new SollaRix.Services.Chat.Containers.ChatLoginRequestContainer();
          global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        // The raw integer is checked against the known Platform values before it is stored, so the
        // property never holds an unnamed value read from the wire.
        int __enumValue = source.ReadInt32();
        switch(__enumValue)
        {
        case (int)SollaRix.Services.Enums.Platform.Android:
          __objectValue = SollaRix.Services.Enums.Platform.Android;
          break;
        case (int)SollaRix.Services.Enums.Platform.IOS:
          __objectValue = SollaRix.Services.Enums.Platform.IOS;
          break;
        case (int)SollaRix.Services.Enums.Platform.None:
          __objectValue = SollaRix.Services.Enums.Platform.None;
          break;
        case (int)SollaRix.Services.Enums.Platform.Dev:
          __objectValue = SollaRix.Services.Enums.Platform.Dev;
          break;
        // An integer matching no member raises an enum error through the reader.
        default:
          source.ThrowEnumException(typeof(SollaRix.Services.Enums.Platform), __enumValue);
          // The C# rule of definite assignment requires a value on every path before the
          // assignment below, even though the line above is meant to end this path with an error.
          __objectValue = default(SollaRix.Services.Enums.Platform);
          break;
        }
        // Decoding None explicitly is accepted too, so a sender that writes None gets the same
        // result as one that omits the field from a new container.
        obj.Platform = __objectValue;
        continue;
      }
      // Unknown field numbers, for example ones a newer sender adds after 3, still create the
      // object if needed and are then skipped.
      if(obj == null)
      {
        obj = new SollaRix.Services.Chat.Containers.ChatLoginRequestContainer();
        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
      }
      source.SkipField();
    }
    // A body with none of the three fields returns a new container with default values instead of
    // null.
    if(obj == null)
    {
      obj = new SollaRix.Services.Chat.Containers.ChatLoginRequestContainer();
      global::ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

}
#pragma warning restore 1591, 0612, 3021
