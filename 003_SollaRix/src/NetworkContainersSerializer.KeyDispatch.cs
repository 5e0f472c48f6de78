/*
 * Connects integer type keys to typed protobuf-net calls for NetworkContainersSerializer, covering
 * 197 types under keys 0 to 196. Serialize casts the boxed value to the type its key names and
 * passes it, with the ProtoWriter, to the Write overload for that type. Deserialize does the same
 * with Read and the ProtoReader, and returns whatever Read gives back. The two switches pair every
 * key with the same type, so a value written under a key comes back through the Read for that same
 * type. The methods share no state, and a key with no case writes nothing or yields null.
 */
using ProtoBuf.Meta;

// ReSharper disable All

    public sealed partial class NetworkContainersSerializer : TypeModel
    {

	    /// <summary>
	    /// The key alone chooses the overload. Each case casts to one exact type, and C# binds the
	    /// Write call on that static type. So a value whose runtime type derives from the named
	    /// type is still written through the named type's overload. If the value is not an instance
	    /// of the named type, the cast throws InvalidCastException before anything reaches dest.
	    /// The method returns nothing, so the caller gets no sign of whether the key matched a
	    /// case.
	    /// </summary>
	    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
	    {

		    // There is no default branch. A key below 0 or above 196 falls through the switch and
		    // the method returns with nothing written and no exception; for example, key 197
		    // writes no bytes. The case labels run from 0 to 196 without gaps, so each key in that
		    // range reaches exactly one case.
		    switch(key)
		    {
			    // The case labels are literal numbers, so the key for a type is fixed here and not
			    // derived from the line's position. Moving a type to another key needs the same
			    // change in Deserialize, or data written under the key is read back through a
			    // different type. For example, an AndroidInappDataContainer passed with key 0 is
			    // written through the AndroidInappDataContainer overload. The same object passed
			    // with key 71 is written through the InappDataContainerBase overload, but only if
			    // it passes that cast.
			    case 0: Write((SollaRix.Services.Containers.Inapps.AndroidInappDataContainer) value, dest); break;
			    case 1: Write((SollaRix.Services.Containers.Inapps.DevInappDataContainer) value, dest); break;
			    case 2: Write((SollaRix.Services.Containers.Inapps.IosInappDataContainer) value, dest); break;
			    // Keys 3 to 5 are the three replay raid command containers, and
			    // ReplayRaidCommandContainerBase has a separate key, 93. Which Write overload runs
			    // for a command therefore depends on whether the caller passes its concrete key or
			    // 93, not on the object itself.
			    case 3: Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer) value, dest); break;
			    case 4: Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer) value, dest); break;
			    case 5: Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer) value, dest); break;
			    // Keys 6 to 15 come from SollaRix.Services.Chat.Containers. Keys 40 and 41 come
			    // from SollaRix.Services.Containers.Chat, a different namespace. Each case spells
			    // out the full name, so the two groups stay apart without any using directive.
			    case 6: Write((SollaRix.Services.Chat.Containers.ChatEmptyContainer) value, dest); break;
			    case 7: Write((SollaRix.Services.Chat.Containers.ChatErrorContainer) value, dest); break;
			    case 8: Write((SollaRix.Services.Chat.Containers.ChatLoginRequestContainer) value, dest); break;
			    case 9: Write((SollaRix.Services.Chat.Containers.ChatLoginResponseContainer) value, dest); break;
			    case 10: Write((SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer) value, dest); break;
			    case 11: Write((SollaRix.Services.Chat.Containers.ChatNewMessageContainer) value, dest); break;
			    case 12: Write((SollaRix.Services.Chat.Containers.ChatSendMessageContainer) value, dest); break;
			    case 13: Write((SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer) value, dest); break;
			    case 14: Write((SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer) value, dest); break;
			    case 15: Write((SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer) value, dest); break;
			    // From key 16 to 172, the types appear in alphabetical order of their full names.
			    // The order starts with the Achievement containers, runs through the Ultimates
			    // containers, and ends with the types directly under SollaRix.Services. This order
			    // is only a layout; what matters is that the same number names the same type in
			    // both switches.
			    case 16: Write((SollaRix.Services.Containers.Achievement.AchievementCompletedContainer) value, dest); break;
			    case 17: Write((SollaRix.Services.Containers.Achievement.AchievementEntryContainer) value, dest); break;
			    case 18: Write((SollaRix.Services.Containers.Achievement.AchievementSocialContainer) value, dest); break;
			    case 19: Write((SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer) value, dest); break;
			    case 20: Write((SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer) value, dest); break;
			    case 21: Write((SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer) value, dest); break;
			    case 22: Write((SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer) value, dest); break;
			    case 23: Write((SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer) value, dest); break;
			    // BaseContainer has a key of its own. Any object that is or derives from
			    // BaseContainer passes this cast and is then written through the BaseContainer
			    // overload. To reach a derived type's own overload, the caller must pass that
			    // type's key.
			    case 24: Write((SollaRix.Services.Containers.BaseContainer) value, dest); break;
			    case 25: Write((SollaRix.Services.Containers.Boost.TbBoostChangeContainer) value, dest); break;
			    case 26: Write((SollaRix.Services.Containers.Boost.TbBoostInfoContainer) value, dest); break;
			    case 27: Write((SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer) value, dest); break;
			    // Keys 28 to 39 cover the twelve Champions containers, from controller settings
			    // through the player champion lists. Each one is a separate key, including the
			    // paired entry and list types such as 32 and 33.
			    case 28: Write((SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer) value, dest); break;
			    case 29: Write((SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer) value, dest); break;
			    case 30: Write((SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer) value, dest); break;
			    case 31: Write((SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer) value, dest); break;
			    case 32: Write((SollaRix.Services.Containers.Champions.ChampionsCatalogContainer) value, dest); break;
			    case 33: Write((SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer) value, dest); break;
			    case 34: Write((SollaRix.Services.Containers.Champions.ChampionTypeContainer) value, dest); break;
			    case 35: Write((SollaRix.Services.Containers.Champions.ChampionTypesListContainer) value, dest); break;
			    case 36: Write((SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer) value, dest); break;
			    case 37: Write((SollaRix.Services.Containers.Champions.PlayerChampionContainer) value, dest); break;
			    case 38: Write((SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer) value, dest); break;
			    case 39: Write((SollaRix.Services.Containers.Champions.PlayerChampionsContainer) value, dest); break;
			    case 40: Write((SollaRix.Services.Containers.Chat.ChatMessageContainer) value, dest); break;
			    case 41: Write((SollaRix.Services.Containers.Chat.ChatMessagesListContainer) value, dest); break;
			    // Keys 42 to 57 cover the sixteen Credentials types. Request and response pairs,
			    // such as 48 and 49, 52 and 53, and 55 and 56, get adjacent but distinct keys, so
			    // each side is written through its own overload.
			    case 42: Write((SollaRix.Services.Containers.Credentials.CoolDownItem) value, dest); break;
			    case 43: Write((SollaRix.Services.Containers.Credentials.EncryptionConfigContainer) value, dest); break;
			    case 44: Write((SollaRix.Services.Containers.Credentials.FriendInfoContainer) value, dest); break;
			    case 45: Write((SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer) value, dest); break;
			    case 46: Write((SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer) value, dest); break;
			    case 47: Write((SollaRix.Services.Containers.Credentials.IdentityContainer) value, dest); break;
			    case 48: Write((SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer) value, dest); break;
			    case 49: Write((SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer) value, dest); break;
			    case 50: Write((SollaRix.Services.Containers.Credentials.PlayerContainer) value, dest); break;
			    case 51: Write((SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer) value, dest); break;
			    case 52: Write((SollaRix.Services.Containers.Credentials.ReconnectRequestContainer) value, dest); break;
			    case 53: Write((SollaRix.Services.Containers.Credentials.ReconnectResponseContainer) value, dest); break;
			    case 54: Write((SollaRix.Services.Containers.Credentials.SetPushTokenContainer) value, dest); break;
			    case 55: Write((SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer) value, dest); break;
			    case 56: Write((SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer) value, dest); break;
			    case 57: Write((SollaRix.Services.Containers.Credentials.UpdateProfileContainer) value, dest); break;
			    // Keys 58 to 62 are the five Debug item containers, cast and written like every
			    // other class-typed key.
			    case 58: Write((SollaRix.Services.Containers.Debug.BoostInfoItemContainer) value, dest); break;
			    case 59: Write((SollaRix.Services.Containers.Debug.OnlineInfoItemContainer) value, dest); break;
			    case 60: Write((SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer) value, dest); break;
			    case 61: Write((SollaRix.Services.Containers.Debug.ServiceInfoContainer) value, dest); break;
			    case 62: Write((SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer) value, dest); break;
			    // EmptyContainer, at key 63, sits directly in SollaRix.Services.Containers. It is
			    // a separate key from ChatEmptyContainer at key 6, and the two are cast to
			    // different types.
			    case 63: Write((SollaRix.Services.Containers.EmptyContainer) value, dest); break;
			    case 64: Write((SollaRix.Services.Containers.Environment.EnvironmentContainer) value, dest); break;
			    case 65: Write((SollaRix.Services.Containers.Events.CheckViewedEventsContainer) value, dest); break;
			    case 66: Write((SollaRix.Services.Containers.Events.EventItemContainer) value, dest); break;
			    case 67: Write((SollaRix.Services.Containers.Events.EventListContainer) value, dest); break;
			    case 68: Write((SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer) value, dest); break;
			    case 69: Write((SollaRix.Services.Containers.Gems.GemsOperationContainer) value, dest); break;
			    case 70: Write((SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer) value, dest); break;
			    // Key 71 is InappDataContainerBase, the namespace-mates of keys 0 to 2. An object
			    // of one of those three types passes this cast only if its type is or derives from
			    // InappDataContainerBase. If it does, this case writes it through the base
			    // overload instead of its own.
			    case 71: Write((SollaRix.Services.Containers.Inapps.InappDataContainerBase) value, dest); break;
			    case 72: Write((SollaRix.Services.Containers.Inapps.VerifyInappContainer) value, dest); break;
			    case 73: Write((SollaRix.Services.Containers.LeaderBoards.PlayerItemContainer) value, dest); break;
			    case 74: Write((SollaRix.Services.Containers.LeaderBoards.PlayersListContainer) value, dest); break;
			    case 75: Write((SollaRix.Services.Containers.LeaderBoards.PlayerToViewRequestContainer) value, dest); break;
			    // Keys 76 to 80 are the Maps containers. They are separate from the four Map types
			    // under MapFormats at keys 166 to 169.
			    case 76: Write((SollaRix.Services.Containers.Maps.CommonMapContainer) value, dest); break;
			    case 77: Write((SollaRix.Services.Containers.Maps.MapContainer) value, dest); break;
			    case 78: Write((SollaRix.Services.Containers.Maps.MapGeneralInfoContainer) value, dest); break;
			    case 79: Write((SollaRix.Services.Containers.Maps.MapListContainer) value, dest); break;
			    case 80: Write((SollaRix.Services.Containers.Maps.MapNamesListContainer) value, dest); break;
			    case 81: Write((SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer) value, dest); break;
			    case 82: Write((SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer) value, dest); break;
			    case 83: Write((SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer) value, dest); break;
			    // Packet and PacketCmdItem sit directly in SollaRix.Services.Containers and get
			    // keys 84 and 85 among the namespace-ordered entries.
			    case 84: Write((SollaRix.Services.Containers.Packet) value, dest); break;
			    case 85: Write((SollaRix.Services.Containers.PacketCmdItem) value, dest); break;
			    // Keys 86 to 105 cover the Raid namespace and its Maps, Replay and Revenge
			    // sub-namespaces, twenty types in all.
			    case 86: Write((SollaRix.Services.Containers.Raid.ChampionGraveContainer) value, dest); break;
			    case 87: Write((SollaRix.Services.Containers.Raid.InstantEnergyRestoreContainer) value, dest); break;
			    case 88: Write((SollaRix.Services.Containers.Raid.Maps.PlayerRaidMapContainer) value, dest); break;
			    case 89: Write((SollaRix.Services.Containers.Raid.Maps.PveRaidMapContainer) value, dest); break;
			    case 90: Write((SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer) value, dest); break;
			    case 91: Write((SollaRix.Services.Containers.Raid.RaidReplayRequestContainer) value, dest); break;
			    case 92: Write((SollaRix.Services.Containers.Raid.RaidStartContainer) value, dest); break;
			    // Key 93 is ReplayRaidCommandContainerBase. It is the base-type counterpart of
			    // keys 3 to 5, and the key passed in decides which of those overloads runs.
			    case 93: Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase) value, dest); break;
			    case 94: Write((SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer) value, dest); break;
			    case 95: Write((SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer) value, dest); break;
			    case 96: Write((SollaRix.Services.Containers.Raid.Replay.ReplayPlayerInfoContainer) value, dest); break;
			    case 97: Write((SollaRix.Services.Containers.Raid.Replay.ReplayResourcesItemContainer) value, dest); break;
			    case 98: Write((SollaRix.Services.Containers.Raid.Replay.ReplayResourcesListContainer) value, dest); break;
			    case 99: Write((SollaRix.Services.Containers.Raid.Revenge.CommitRevengeRequestContainer) value, dest); break;
			    case 100: Write((SollaRix.Services.Containers.Raid.Revenge.CommitRevengeResponseContainer) value, dest); break;
			    case 101: Write((SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer) value, dest); break;
			    case 102: Write((SollaRix.Services.Containers.Raid.RobberryContainer) value, dest); break;
			    case 103: Write((SollaRix.Services.Containers.Raid.SpentEnergyContainer) value, dest); break;
			    case 104: Write((SollaRix.Services.Containers.Raid.StructureDamageContainer) value, dest); break;
			    case 105: Write((SollaRix.Services.Containers.Raid.TotalRaidContainer) value, dest); break;
			    // Keys 106 to 120 are the References containers. Most come in entry and list
			    // pairs, such as 115 and 116 or 119 and 120, and each half of a pair has its own
			    // key.
			    case 106: Write((SollaRix.Services.Containers.References.Chars.TowerBuildingCharInfoContainer) value, dest); break;
			    case 107: Write((SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer) value, dest); break;
			    case 108: Write((SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer) value, dest); break;
			    case 109: Write((SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer) value, dest); break;
			    case 110: Write((SollaRix.Services.Containers.References.DesignDataContainer) value, dest); break;
			    case 111: Write((SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer) value, dest); break;
			    case 112: Write((SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer) value, dest); break;
			    case 113: Write((SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer) value, dest); break;
			    case 114: Write((SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer) value, dest); break;
			    case 115: Write((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer) value, dest); break;
			    case 116: Write((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer) value, dest); break;
			    case 117: Write((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer) value, dest); break;
			    case 118: Write((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer) value, dest); break;
			    case 119: Write((SollaRix.Services.Containers.References.Shield.ShieldEntryContainer) value, dest); break;
			    case 120: Write((SollaRix.Services.Containers.References.Shield.ShieldListContainer) value, dest); break;
			    case 121: Write((SollaRix.Services.Containers.Sequences.SequenceItemContainer) value, dest); break;
			    case 122: Write((SollaRix.Services.Containers.Sequences.SequenceItemListContainer) value, dest); break;
			    case 123: Write((SollaRix.Services.Containers.Shield.ShieldProcessContainer) value, dest); break;
			    // Keys 124 and 125 are the two Startup repository containers. Like the other
			    // class-typed keys, a null value passes the cast unchanged and reaches Write as
			    // null.
			    case 124: Write((SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer) value, dest); break;
			    case 125: Write((SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer) value, dest); break;
			    // Keys 126 to 137 cover the TowerBuildings namespace. Names in this group mix Tb
			    // and TB prefixes; the case uses each name exactly as the type declares it,
			    // because C# names are case-sensitive.
			    case 126: Write((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer) value, dest); break;
			    case 127: Write((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer) value, dest); break;
			    case 128: Write((SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer) value, dest); break;
			    case 129: Write((SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer) value, dest); break;
			    case 130: Write((SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer) value, dest); break;
			    case 131: Write((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer) value, dest); break;
			    case 132: Write((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer) value, dest); break;
			    case 133: Write((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer) value, dest); break;
			    case 134: Write((SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer) value, dest); break;
			    case 135: Write((SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer) value, dest); break;
			    case 136: Write((SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry) value, dest); break;
			    case 137: Write((SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo) value, dest); break;
			    // Keys 138 to 151 are the concrete trap containers plus the trap catalog types.
			    // Each is written through its own overload, unlike key 195, which writes through
			    // the ITrapDataContainer overload.
			    case 138: Write((SollaRix.Services.Containers.Traps.BallistaMissileContainer) value, dest); break;
			    case 139: Write((SollaRix.Services.Containers.Traps.BallistaTrapContainer) value, dest); break;
			    case 140: Write((SollaRix.Services.Containers.Traps.CoalsTrapContainer) value, dest); break;
			    case 141: Write((SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer) value, dest); break;
			    case 142: Write((SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer) value, dest); break;
			    case 143: Write((SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer) value, dest); break;
			    case 144: Write((SollaRix.Services.Containers.Traps.FlametowerTrapContainer) value, dest); break;
			    case 145: Write((SollaRix.Services.Containers.Traps.FloorminesTrapContainer) value, dest); break;
			    case 146: Write((SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer) value, dest); break;
			    case 147: Write((SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer) value, dest); break;
			    case 148: Write((SollaRix.Services.Containers.Traps.ThreadmillTrapContainer) value, dest); break;
			    case 149: Write((SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer) value, dest); break;
			    case 150: Write((SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer) value, dest); break;
			    case 151: Write((SollaRix.Services.Containers.Traps.WallminesTrapContainer) value, dest); break;
			    // Keys 152 to 163 are the concrete ultimate containers and the catalog entry type.
			    // Key 196 is the interface-typed counterpart for this group.
			    case 152: Write((SollaRix.Services.Containers.Ultimates.BombContainer) value, dest); break;
			    case 153: Write((SollaRix.Services.Containers.Ultimates.DashContainer) value, dest); break;
			    case 154: Write((SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer) value, dest); break;
			    case 155: Write((SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer) value, dest); break;
			    case 156: Write((SollaRix.Services.Containers.Ultimates.FlightContainer) value, dest); break;
			    case 157: Write((SollaRix.Services.Containers.Ultimates.InvisibilityContainer) value, dest); break;
			    case 158: Write((SollaRix.Services.Containers.Ultimates.RageContainer) value, dest); break;
			    case 159: Write((SollaRix.Services.Containers.Ultimates.ShieldBlockContainer) value, dest); break;
			    case 160: Write((SollaRix.Services.Containers.Ultimates.ShieldRushContainer) value, dest); break;
			    case 161: Write((SollaRix.Services.Containers.Ultimates.SnawBallContainer) value, dest); break;
			    case 162: Write((SollaRix.Services.Containers.Ultimates.TimeDilationContainer) value, dest); break;
			    case 163: Write((SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer) value, dest); break;
			    // Key 164 is the first key that Deserialize guards against null. Serialize has no
			    // such guard. If GameResources is a value type, a null value makes this unboxing
			    // cast throw NullReferenceException before Write is called.
			    case 164: Write((SollaRix.Services.GameResources) value, dest); break;
			    case 165: Write((SollaRix.Services.IntVector2) value, dest); break;
			    // Keys 166 to 169 are four types that are all named Map and differ only by
			    // namespace: v1, v2Migration, v3 and v4. Only the full name in each case keeps
			    // them apart. A using directive for two of these namespaces would make a plain Map
			    // ambiguous.
			    case 166: Write((SollaRix.Services.MapFormats.v1.Map) value, dest); break;
			    case 167: Write((SollaRix.Services.MapFormats.v2Migration.Map) value, dest); break;
			    case 168: Write((SollaRix.Services.MapFormats.v3.Map) value, dest); break;
			    case 169: Write((SollaRix.Services.MapFormats.v4.Map) value, dest); break;
			    // Pointer, Structure and Tile take keys 170 to 172, the last of the alphabetically
			    // ordered entries. Deserialize guards them against null the same way it guards
			    // keys 164 and 165.
			    case 170: Write((SollaRix.Services.Pointer) value, dest); break;
			    case 171: Write((SollaRix.Services.Structure) value, dest); break;
			    case 172: Write((SollaRix.Services.Tile) value, dest); break;
			    // Keys 173 to 196 no longer follow alphabetical order. They mix the types that
			    // Deserialize guards against null with three interface types at 187, 195 and 196.
			    // Casting a value type here unboxes a copy, and the copy is what Write receives.
			    case 173: Write((SollaRix.Services.Enums.Platform) value, dest); break;
			    case 174: Write((SollaRix.Services.Chat.Containers.ChatLoginResult) value, dest); break;
			    case 175: Write((SollaRix.Services.Chat.ChatMessageType) value, dest); break;
			    case 176: Write((SollaRix.Services.Chat.ChatRoomTypes) value, dest); break;
			    case 177: Write((SollaRix.Services.Enums.Network.OperationResult) value, dest); break;
			    case 178: Write((SollaRix.Services.Enums.Achievement.AchievementType) value, dest); break;
			    case 179: Write((SollaRix.Services.Enums.Credentials.SocialNetworks) value, dest); break;
			    case 180: Write((SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult) value, dest); break;
			    case 181: Write((SollaRix.Services.Enums.Credentials.PlayerLoginResult) value, dest); break;
			    case 182: Write((SollaRix.Services.Containers.Credentials.MigratePlayerResponseType) value, dest); break;
			    case 183: Write((SollaRix.Services.Enums.Player.PlayerTypes) value, dest); break;
			    case 184: Write((SollaRix.Services.Enums.Credentials.ReconnectResult) value, dest); break;
			    case 185: Write((SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType) value, dest); break;
			    case 186: Write((SollaRix.Services.Enums.Events.EventTypes) value, dest); break;
			    // Key 187 casts to the interface IContainer. Any object that implements it passes,
			    // whatever concrete key it also has, and is written through the IContainer
			    // overload. A null value also passes this cast unchanged.
			    case 187: Write((SollaRix.Services.Interfaces.IContainer) value, dest); break;
			    case 188: Write((SollaRix.Services.Enums.ResourceTypes) value, dest); break;
			    case 189: Write((SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult) value, dest); break;
			    case 190: Write((SollaRix.Services.Enums.Network.OperationTypes) value, dest); break;
			    case 191: Write((SollaRix.Services.Enums.Raid.RaidClass) value, dest); break;
			    case 192: Write((SollaRix.Services.Enums.TowerBuildings.TbTypes) value, dest); break;
			    case 193: Write((SollaRix.Services.Enums.TowerBuildings.TbOperations) value, dest); break;
			    case 194: Write((SollaRix.Services.Enums.TowerBuildings.TbDevelopResultTypes) value, dest); break;
			    // Keys 195 and 196 follow the same interface pattern for ITrapDataContainer and
			    // IUltimateDataContainer. The concrete trap and ultimate keys write by concrete
			    // type, while these two keys write any implementing object through the interface
			    // overload.
			    case 195: Write((SollaRix.Services.Containers.Traps.ITrapDataContainer) value, dest); break;
			    case 196: Write((SollaRix.Services.Containers.Ultimates.IUltimateDataContainer) value, dest); break;
		    }
	    }

	    /// <summary>
	    /// Reads one value from the protobuf-net stream, using the same keys as Serialize to pick
	    /// the Read overload for the type. value is the instance to read into, or null for a new
	    /// one; for a struct or enum key a null value starts from the type's default. A key
	    /// outside 0 to 196 reads nothing and returns null.
	    /// </summary>
	    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
	    {
		    // This switch matches the one in Serialize key for key: keys 0 to 196 name the same
		    // type in the same case in both methods. Every case returns directly, so no case needs
		    // a break, and control reaches the final return only when no case matched.
		    switch(key)
		    {
			    // Whatever Read returns is returned here as object. For example, key 0 with an
			    // existing AndroidInappDataContainer passes that instance to Read, and the caller
			    // receives Read's result. Callers should take the object from this return and not
			    // assume that value was filled in place.
			    case 0: return Read((SollaRix.Services.Containers.Inapps.AndroidInappDataContainer) value, source);
			    case 1: return Read((SollaRix.Services.Containers.Inapps.DevInappDataContainer) value, source);
			    case 2: return Read((SollaRix.Services.Containers.Inapps.IosInappDataContainer) value, source);
			    // Reading under 3, 4 or 5 uses the concrete command's Read overload. Reading under
			    // 93 uses the base type's overload, so the key the caller passes decides which
			    // Read logic runs.
			    case 3: return Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer) value, source);
			    case 4: return Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer) value, source);
			    case 5: return Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer) value, source);
			    case 6: return Read((SollaRix.Services.Chat.Containers.ChatEmptyContainer) value, source);
			    case 7: return Read((SollaRix.Services.Chat.Containers.ChatErrorContainer) value, source);
			    case 8: return Read((SollaRix.Services.Chat.Containers.ChatLoginRequestContainer) value, source);
			    case 9: return Read((SollaRix.Services.Chat.Containers.ChatLoginResponseContainer) value, source);
			    case 10: return Read((SollaRix.Services.Chat.Containers.ChatLogoutRequestContainer) value, source);
			    case 11: return Read((SollaRix.Services.Chat.Containers.ChatNewMessageContainer) value, source);
			    case 12: return Read((SollaRix.Services.Chat.Containers.ChatSendMessageContainer) value, source);
			    case 13: return Read((SollaRix.Services.Chat.Containers.ChatSendPrivateMessageContainer) value, source);
			    case 14: return Read((SollaRix.Services.Chat.Containers.PlayerEnteredRoomContainer) value, source);
			    case 15: return Read((SollaRix.Services.Chat.Containers.PlayerLeavedRoomContainer) value, source);
			    case 16: return Read((SollaRix.Services.Containers.Achievement.AchievementCompletedContainer) value, source);
			    case 17: return Read((SollaRix.Services.Containers.Achievement.AchievementEntryContainer) value, source);
			    case 18: return Read((SollaRix.Services.Containers.Achievement.AchievementSocialContainer) value, source);
			    case 19: return Read((SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer) value, source);
			    case 20: return Read((SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer) value, source);
			    case 21: return Read((SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer) value, source);
			    case 22: return Read((SollaRix.Services.Containers.Achievement.TakeAchievementRewardContainer) value, source);
			    case 23: return Read((SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer) value, source);
			    // Key 24 reads through the BaseContainer overload. A derived object passed in as
			    // value passes the cast, but it still goes to the BaseContainer Read, because C#
			    // binds the call on the cast type.
			    case 24: return Read((SollaRix.Services.Containers.BaseContainer) value, source);
			    case 25: return Read((SollaRix.Services.Containers.Boost.TbBoostChangeContainer) value, source);
			    case 26: return Read((SollaRix.Services.Containers.Boost.TbBoostInfoContainer) value, source);
			    case 27: return Read((SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer) value, source);
			    case 28: return Read((SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer) value, source);
			    case 29: return Read((SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer) value, source);
			    case 30: return Read((SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer) value, source);
			    case 31: return Read((SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer) value, source);
			    case 32: return Read((SollaRix.Services.Containers.Champions.ChampionsCatalogContainer) value, source);
			    case 33: return Read((SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer) value, source);
			    case 34: return Read((SollaRix.Services.Containers.Champions.ChampionTypeContainer) value, source);
			    case 35: return Read((SollaRix.Services.Containers.Champions.ChampionTypesListContainer) value, source);
			    case 36: return Read((SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer) value, source);
			    case 37: return Read((SollaRix.Services.Containers.Champions.PlayerChampionContainer) value, source);
			    case 38: return Read((SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer) value, source);
			    case 39: return Read((SollaRix.Services.Containers.Champions.PlayerChampionsContainer) value, source);
			    // Keys 40 and 41 read the two SollaRix.Services.Containers.Chat types. These are
			    // separate from the chat-namespace containers at 6 to 15.
			    case 40: return Read((SollaRix.Services.Containers.Chat.ChatMessageContainer) value, source);
			    case 41: return Read((SollaRix.Services.Containers.Chat.ChatMessagesListContainer) value, source);
			    case 42: return Read((SollaRix.Services.Containers.Credentials.CoolDownItem) value, source);
			    case 43: return Read((SollaRix.Services.Containers.Credentials.EncryptionConfigContainer) value, source);
			    case 44: return Read((SollaRix.Services.Containers.Credentials.FriendInfoContainer) value, source);
			    case 45: return Read((SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoRequestContainer) value, source);
			    case 46: return Read((SollaRix.Services.Containers.Credentials.GetSocialNetworkFriendsInfoResponseContainer) value, source);
			    case 47: return Read((SollaRix.Services.Containers.Credentials.IdentityContainer) value, source);
			    case 48: return Read((SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdRequestContainer) value, source);
			    case 49: return Read((SollaRix.Services.Containers.Credentials.MigratePlayerBySocialNetworkIdResponseContainer) value, source);
			    case 50: return Read((SollaRix.Services.Containers.Credentials.PlayerContainer) value, source);
			    case 51: return Read((SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer) value, source);
			    case 52: return Read((SollaRix.Services.Containers.Credentials.ReconnectRequestContainer) value, source);
			    case 53: return Read((SollaRix.Services.Containers.Credentials.ReconnectResponseContainer) value, source);
			    case 54: return Read((SollaRix.Services.Containers.Credentials.SetPushTokenContainer) value, source);
			    case 55: return Read((SollaRix.Services.Containers.Credentials.SetSocialNetworkIdRequestContainer) value, source);
			    case 56: return Read((SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer) value, source);
			    case 57: return Read((SollaRix.Services.Containers.Credentials.UpdateProfileContainer) value, source);
			    case 58: return Read((SollaRix.Services.Containers.Debug.BoostInfoItemContainer) value, source);
			    case 59: return Read((SollaRix.Services.Containers.Debug.OnlineInfoItemContainer) value, source);
			    case 60: return Read((SollaRix.Services.Containers.Debug.ResProdactionInfoItemContainer) value, source);
			    case 61: return Read((SollaRix.Services.Containers.Debug.ServiceInfoContainer) value, source);
			    case 62: return Read((SollaRix.Services.Containers.Debug.TowerBuildingsInfoItemContainer) value, source);
			    case 63: return Read((SollaRix.Services.Containers.EmptyContainer) value, source);
			    case 64: return Read((SollaRix.Services.Containers.Environment.EnvironmentContainer) value, source);
			    case 65: return Read((SollaRix.Services.Containers.Events.CheckViewedEventsContainer) value, source);
			    case 66: return Read((SollaRix.Services.Containers.Events.EventItemContainer) value, source);
			    case 67: return Read((SollaRix.Services.Containers.Events.EventListContainer) value, source);
			    case 68: return Read((SollaRix.Services.Containers.Events.Raid.EventRaidInfoContainer) value, source);
			    case 69: return Read((SollaRix.Services.Containers.Gems.GemsOperationContainer) value, source);
			    case 70: return Read((SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer) value, source);
			    // Key 71 reads through the InappDataContainerBase overload. Whether a passed-in
			    // value of one of the key 0 to 2 types passes this cast depends on that type
			    // deriving from the base.
			    case 71: return Read((SollaRix.Services.Containers.Inapps.InappDataContainerBase) value, source);
			    case 72: return Read((SollaRix.Services.Containers.Inapps.VerifyInappContainer) value, source);
			    case 73: return Read((SollaRix.Services.Containers.LeaderBoards.PlayerItemContainer) value, source);
			    case 74: return Read((SollaRix.Services.Containers.LeaderBoards.PlayersListContainer) value, source);
			    case 75: return Read((SollaRix.Services.Containers.LeaderBoards.PlayerToViewRequestContainer) value, source);
			    case 76: return Read((SollaRix.Services.Containers.Maps.CommonMapContainer) value, source);
			    case 77: return Read((SollaRix.Services.Containers.Maps.MapContainer) value, source);
			    case 78: return Read((SollaRix.Services.Containers.Maps.MapGeneralInfoContainer) value, source);
			    case 79: return Read((SollaRix.Services.Containers.Maps.MapListContainer) value, source);
			    case 80: return Read((SollaRix.Services.Containers.Maps.MapNamesListContainer) value, source);
			    case 81: return Read((SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer) value, source);
			    case 82: return Read((SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer) value, source);
			    case 83: return Read((SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer) value, source);
			    // Keys 84 and 85 read Packet and PacketCmdItem with the same cast-and-read pattern
			    // as the other class-typed keys. A null value stays null through the cast.
			    case 84: return Read((SollaRix.Services.Containers.Packet) value, source);
			    case 85: return Read((SollaRix.Services.Containers.PacketCmdItem) value, source);
			    case 86: return Read((SollaRix.Services.Containers.Raid.ChampionGraveContainer) value, source);
			    case 87: return Read((SollaRix.Services.Containers.Raid.InstantEnergyRestoreContainer) value, source);
			    case 88: return Read((SollaRix.Services.Containers.Raid.Maps.PlayerRaidMapContainer) value, source);
			    case 89: return Read((SollaRix.Services.Containers.Raid.Maps.PveRaidMapContainer) value, source);
			    case 90: return Read((SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer) value, source);
			    case 91: return Read((SollaRix.Services.Containers.Raid.RaidReplayRequestContainer) value, source);
			    case 92: return Read((SollaRix.Services.Containers.Raid.RaidStartContainer) value, source);
			    // Key 93 reads through the ReplayRaidCommandContainerBase overload, the base-type
			    // counterpart of keys 3 to 5.
			    case 93: return Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase) value, source);
			    case 94: return Read((SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer) value, source);
			    case 95: return Read((SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer) value, source);
			    case 96: return Read((SollaRix.Services.Containers.Raid.Replay.ReplayPlayerInfoContainer) value, source);
			    case 97: return Read((SollaRix.Services.Containers.Raid.Replay.ReplayResourcesItemContainer) value, source);
			    case 98: return Read((SollaRix.Services.Containers.Raid.Replay.ReplayResourcesListContainer) value, source);
			    case 99: return Read((SollaRix.Services.Containers.Raid.Revenge.CommitRevengeRequestContainer) value, source);
			    case 100: return Read((SollaRix.Services.Containers.Raid.Revenge.CommitRevengeResponseContainer) value, source);
			    case 101: return Read((SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer) value, source);
			    case 102: return Read((SollaRix.Services.Containers.Raid.RobberryContainer) value, source);
			    case 103: return Read((SollaRix.Services.Containers.Raid.SpentEnergyContainer) value, source);
			    case 104: return Read((SollaRix.Services.Containers.Raid.StructureDamageContainer) value, source);
			    case 105: return Read((SollaRix.Services.Containers.Raid.TotalRaidContainer) value, source);
			    case 106: return Read((SollaRix.Services.Containers.References.Chars.TowerBuildingCharInfoContainer) value, source);
			    case 107: return Read((SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer) value, source);
			    case 108: return Read((SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer) value, source);
			    case 109: return Read((SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer) value, source);
			    case 110: return Read((SollaRix.Services.Containers.References.DesignDataContainer) value, source);
			    case 111: return Read((SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer) value, source);
			    case 112: return Read((SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer) value, source);
			    case 113: return Read((SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer) value, source);
			    case 114: return Read((SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer) value, source);
			    case 115: return Read((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer) value, source);
			    case 116: return Read((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer) value, source);
			    case 117: return Read((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer) value, source);
			    case 118: return Read((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer) value, source);
			    case 119: return Read((SollaRix.Services.Containers.References.Shield.ShieldEntryContainer) value, source);
			    case 120: return Read((SollaRix.Services.Containers.References.Shield.ShieldListContainer) value, source);
			    case 121: return Read((SollaRix.Services.Containers.Sequences.SequenceItemContainer) value, source);
			    case 122: return Read((SollaRix.Services.Containers.Sequences.SequenceItemListContainer) value, source);
			    case 123: return Read((SollaRix.Services.Containers.Shield.ShieldProcessContainer) value, source);
			    case 124: return Read((SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer) value, source);
			    case 125: return Read((SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer) value, source);
			    // Keys 126 to 137 read the TowerBuildings types. The case-sensitive names must
			    // match those in Serialize exactly, or the two switches would pair a key with
			    // different types.
			    case 126: return Read((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer) value, source);
			    case 127: return Read((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemListContainer) value, source);
			    case 128: return Read((SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer) value, source);
			    case 129: return Read((SollaRix.Services.Containers.TowerBuildings.Completed.TBBuiltListContainer) value, source);
			    case 130: return Read((SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer) value, source);
			    case 131: return Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer) value, source);
			    case 132: return Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevListContainer) value, source);
			    case 133: return Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevProccesContainer) value, source);
			    case 134: return Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBMoveContainer) value, source);
			    case 135: return Read((SollaRix.Services.Containers.TowerBuildings.Develop.TbMultiDevProcessContainer) value, source);
			    case 136: return Read((SollaRix.Services.Containers.TowerBuildings.States.TbStateEntry) value, source);
			    case 137: return Read((SollaRix.Services.Containers.TowerBuildings.States.TbStatesInfo) value, source);
			    // Keys 138 to 151 read the concrete trap containers and the trap catalog types,
			    // each through its own overload.
			    case 138: return Read((SollaRix.Services.Containers.Traps.BallistaMissileContainer) value, source);
			    case 139: return Read((SollaRix.Services.Containers.Traps.BallistaTrapContainer) value, source);
			    case 140: return Read((SollaRix.Services.Containers.Traps.CoalsTrapContainer) value, source);
			    case 141: return Read((SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer) value, source);
			    case 142: return Read((SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer) value, source);
			    case 143: return Read((SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer) value, source);
			    case 144: return Read((SollaRix.Services.Containers.Traps.FlametowerTrapContainer) value, source);
			    case 145: return Read((SollaRix.Services.Containers.Traps.FloorminesTrapContainer) value, source);
			    case 146: return Read((SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer) value, source);
			    case 147: return Read((SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer) value, source);
			    case 148: return Read((SollaRix.Services.Containers.Traps.ThreadmillTrapContainer) value, source);
			    case 149: return Read((SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer) value, source);
			    case 150: return Read((SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer) value, source);
			    case 151: return Read((SollaRix.Services.Containers.Traps.WallminesTrapContainer) value, source);
			    case 152: return Read((SollaRix.Services.Containers.Ultimates.BombContainer) value, source);
			    case 153: return Read((SollaRix.Services.Containers.Ultimates.DashContainer) value, source);
			    case 154: return Read((SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer) value, source);
			    case 155: return Read((SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer) value, source);
			    case 156: return Read((SollaRix.Services.Containers.Ultimates.FlightContainer) value, source);
			    case 157: return Read((SollaRix.Services.Containers.Ultimates.InvisibilityContainer) value, source);
			    case 158: return Read((SollaRix.Services.Containers.Ultimates.RageContainer) value, source);
			    case 159: return Read((SollaRix.Services.Containers.Ultimates.ShieldBlockContainer) value, source);
			    case 160: return Read((SollaRix.Services.Containers.Ultimates.ShieldRushContainer) value, source);
			    case 161: return Read((SollaRix.Services.Containers.Ultimates.SnawBallContainer) value, source);
			    case 162: return Read((SollaRix.Services.Containers.Ultimates.TimeDilationContainer) value, source);
			    case 163: return Read((SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer) value, source);
			    // The null guard is needed because unboxing null to a value type throws; for a
			    // class type, default would also be null and the guard would change nothing. For
			    // example, key 165 with null passes default(IntVector2) to Read. With a boxed
			    // IntVector2, Read receives an unboxed copy, so it cannot change the caller's box,
			    // and the new value is available only through the return.
			    case 164: return Read(value == null ? default(SollaRix.Services.GameResources) : (SollaRix.Services.GameResources) value, source);
			    case 165: return Read(value == null ? default(SollaRix.Services.IntVector2) : (SollaRix.Services.IntVector2) value, source);
			    // The four Map types at keys 166 to 169 have no null guard. Casting null to a
			    // class yields null, so a null value reaches Read as null.
			    case 166: return Read((SollaRix.Services.MapFormats.v1.Map) value, source);
			    case 167: return Read((SollaRix.Services.MapFormats.v2Migration.Map) value, source);
			    case 168: return Read((SollaRix.Services.MapFormats.v3.Map) value, source);
			    case 169: return Read((SollaRix.Services.MapFormats.v4.Map) value, source);
			    // Keys 170 to 172 use the same guard as 164 and 165. A null value starts from the
			    // type's default, and a boxed value is unboxed into a copy before Read sees it.
			    case 170: return Read(value == null ? default(SollaRix.Services.Pointer) : (SollaRix.Services.Pointer) value, source);
			    case 171: return Read(value == null ? default(SollaRix.Services.Structure) : (SollaRix.Services.Structure) value, source);
			    case 172: return Read(value == null ? default(SollaRix.Services.Tile) : (SollaRix.Services.Tile) value, source);
			    // Keys 173 to 186 keep the same null guard. When the target is an enum, default is
			    // its zero value. For example, key 173 with null passes (Platform)0 to Read.
			    case 173: return Read(value == null ? default(SollaRix.Services.Enums.Platform) : (SollaRix.Services.Enums.Platform) value, source);
			    case 174: return Read(value == null ? default(SollaRix.Services.Chat.Containers.ChatLoginResult) : (SollaRix.Services.Chat.Containers.ChatLoginResult) value, source);
			    case 175: return Read(value == null ? default(SollaRix.Services.Chat.ChatMessageType) : (SollaRix.Services.Chat.ChatMessageType) value, source);
			    case 176: return Read(value == null ? default(SollaRix.Services.Chat.ChatRoomTypes) : (SollaRix.Services.Chat.ChatRoomTypes) value, source);
			    case 177: return Read(value == null ? default(SollaRix.Services.Enums.Network.OperationResult) : (SollaRix.Services.Enums.Network.OperationResult) value, source);
			    case 178: return Read(value == null ? default(SollaRix.Services.Enums.Achievement.AchievementType) : (SollaRix.Services.Enums.Achievement.AchievementType) value, source);
			    case 179: return Read(value == null ? default(SollaRix.Services.Enums.Credentials.SocialNetworks) : (SollaRix.Services.Enums.Credentials.SocialNetworks) value, source);
			    case 180: return Read(value == null ? default(SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult) : (SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult) value, source);
			    case 181: return Read(value == null ? default(SollaRix.Services.Enums.Credentials.PlayerLoginResult) : (SollaRix.Services.Enums.Credentials.PlayerLoginResult) value, source);
			    case 182: return Read(value == null ? default(SollaRix.Services.Containers.Credentials.MigratePlayerResponseType) : (SollaRix.Services.Containers.Credentials.MigratePlayerResponseType) value, source);
			    case 183: return Read(value == null ? default(SollaRix.Services.Enums.Player.PlayerTypes) : (SollaRix.Services.Enums.Player.PlayerTypes) value, source);
			    case 184: return Read(value == null ? default(SollaRix.Services.Enums.Credentials.ReconnectResult) : (SollaRix.Services.Enums.Credentials.ReconnectResult) value, source);
			    case 185: return Read(value == null ? default(SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType) : (SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType) value, source);
			    case 186: return Read(value == null ? default(SollaRix.Services.Enums.Events.EventTypes) : (SollaRix.Services.Enums.Events.EventTypes) value, source);
			    // Key 187 breaks the guarded run: IContainer is an interface, so null casts to
			    // null, and any object that implements it passes. The read then goes through the
			    // IContainer overload.
			    case 187: return Read((SollaRix.Services.Interfaces.IContainer) value, source);
			    // Keys 188 to 194 return to the null guard. Among keys 173 to 196, only 187, 195
			    // and 196 read without it.
			    case 188: return Read(value == null ? default(SollaRix.Services.Enums.ResourceTypes) : (SollaRix.Services.Enums.ResourceTypes) value, source);
			    case 189: return Read(value == null ? default(SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult) : (SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult) value, source);
			    case 190: return Read(value == null ? default(SollaRix.Services.Enums.Network.OperationTypes) : (SollaRix.Services.Enums.Network.OperationTypes) value, source);
			    case 191: return Read(value == null ? default(SollaRix.Services.Enums.Raid.RaidClass) : (SollaRix.Services.Enums.Raid.RaidClass) value, source);
			    case 192: return Read(value == null ? default(SollaRix.Services.Enums.TowerBuildings.TbTypes) : (SollaRix.Services.Enums.TowerBuildings.TbTypes) value, source);
			    case 193: return Read(value == null ? default(SollaRix.Services.Enums.TowerBuildings.TbOperations) : (SollaRix.Services.Enums.TowerBuildings.TbOperations) value, source);
			    case 194: return Read(value == null ? default(SollaRix.Services.Enums.TowerBuildings.TbDevelopResultTypes) : (SollaRix.Services.Enums.TowerBuildings.TbDevelopResultTypes) value, source);
			    // Keys 195 and 196 read through the ITrapDataContainer and IUltimateDataContainer
			    // overloads. A passed-in value only has to implement the interface, and null
			    // passes through unchanged.
			    case 195: return Read((SollaRix.Services.Containers.Traps.ITrapDataContainer) value, source);
			    case 196: return Read((SollaRix.Services.Containers.Ultimates.IUltimateDataContainer) value, source);
		    }
		    // Control arrives here only for keys with no case, such as -1 or 197, without touching
		    // source. If a Read call can itself return null, a caller cannot tell that null apart
		    // from this one.
		    return null;
	    }

    }
