/*
 * Carries a full player profile: level and experience, currency counts, clan, ban and silence
 * status, a serialized map, tower house stats, shield and energy state, and per-shield cooldowns.
 * Every member is a plain property, and nothing here computes or checks the values. protobuf-net
 * numbers public properties alphabetically, so adding or renaming one changes the tags of those
 * sorted after it.
 */
using SollaRix.Services.Enums.Player;
using System;
using System.Collections.Generic;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class PlayerContainer : Interfaces.IContainer
    {
        public PlayerContainer()
        {

        }

        public int Id { get; set; }
        public string Login { get; set; }
        public int Experience { get; set; }
        public int Rating { get; set; }
        public DateTime RegistrationDate { get; set; }
        public DateTime LastEntryDate { get; set; }
        public int CurrentLevel { get; set; }
        public int Gold { get; set; }
        public int Mana { get; set; }
        public int Crystals { get; set; }
        /// <summary>
        /// Null means no clan id is set. protobuf-net writes nothing for a null nullable, and the
        /// value reads back as null.
        /// </summary>
        public int? ClanId { get; set; }
        public bool PermanentBan { get; set; }
        /// <summary>
        /// Like ClanId, a null value is not written and reads back as null.
        /// </summary>
        public DateTime? SilenceTo { get; set; }
        public byte[] Map { get; set; }
        public int TowerHouseLevel { get; set; }
        public int TowerHouseGoldCapacity { get; set; }
        public int TowerHouseManaCapacity { get; set; }
        public int ProfileState { get; set; }
        public PlayerTypes PlayerType { get; set; }
        public TimeSpan ShieldRemains { get; set; }
        public float Energy { get; set; }
        public DateTime LastEnergyUpdateTime { get; set; }
        public List<CoolDownItem> ShieldCooldownRemainsList { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}
