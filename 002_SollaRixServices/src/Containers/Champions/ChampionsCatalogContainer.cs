/*
 * Carries the champion catalog. ChampionsCatalogContainer sends champion entries and ultimate
 * entries, the latter from the Ultimates namespace, as two arrays in one message. Each
 * ChampionsCatalogEntryContainer describes one champion with its preparation and upgrade time and
 * price, energy values, grave loot, icons, portraits, health and text. The links to other data,
 * NextId and UltimateId, are plain ints and not object references, so the message stays flat.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Champions {

    #region CHAMPIONS CATALOG

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionsCatalogContainer : IContainer {
        /// <summary>
        /// Both arrays are null until assigned, and protobuf-net reads an empty array back as null,
        /// so readers should check for null before iterating.
        /// </summary>
        private ChampionsCatalogEntryContainer[] _entries;
        private UltimatesDataCatalogEntryContainer[] _ultimateEntries;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionsCatalogContainer() {
        }

        public ChampionsCatalogEntryContainer[] Entries {
            get { return _entries; }
            set { _entries = value; }
        }

        public UltimatesDataCatalogEntryContainer[] UltimateEntries {
            get { return _ultimateEntries; }
            set { _ultimateEntries = value; }
        }

        #region IContainer Members

        public string DebugMessage {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        public Enums.Network.OperationResult OpResult {
            get { return _opResult; }
            set { _opResult = value; }
        }

        #endregion
    }

    /// <summary>
    /// One catalog row; because it also implements IContainer, every entry inside Entries carries
    /// its own OpResult and DebugMessage as well as the outer container's.
    /// </summary>
    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionsCatalogEntryContainer : IContainer {
        private int _id;
        /// <summary>
        /// Type and Class are free-form strings, not enums, so any value is sent as it was set.
        /// </summary>
        private string _type, _class;
        private int _level;

        /// <summary>
        /// Each of preparation and upgrade pairs a TimeSpan duration with a float price. A float
        /// keeps about seven significant digits, so a price of 16777217 is read back as 16777216.
        /// </summary>
        private TimeSpan _preparationTime;
        private float _preparationPrice;
        private TimeSpan _upgradeTime;
        private float _upgradePrice;

        /// <summary>
        /// An entry id held as an int; protobuf-net omits zero, so a NextId that was never set
        /// arrives as 0 and cannot be told apart from an explicit 0.
        /// </summary>
        private int _nextId;
        /// <summary>
        /// GameResources must be a type protobuf-net can serialize, or the whole entry fails to
        /// serialize.
        /// </summary>
        private GameResources _graveLoot;

        /// <summary>
        /// The four energy values are sent exactly as they were set; no range or ordering between
        /// them is enforced here.
        /// </summary>
        private float _energy;
        private float _energyBurnSpeed;
        private float _energyRestoreSpeed;
        private float _minEnergyToRaid;
        /// <summary>
        /// Icon and portrait names are plain strings; a null string is not written and arrives as
        /// null.
        /// </summary>
        private string _icon;
        private string _bigIcon;
        private string _smallIcon;

        /// <summary>
        /// This UltimateId is an int, while ChampionControllerSettingsContainer.UltimateId is a
        /// string, so the two cannot be compared directly.
        /// </summary>
        private int _ultimateId;
        private float _health;

        private string _name;
        private string _description;
        private string _tavernPortrait;
        private string _magicForgePortrait;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionsCatalogEntryContainer() {
        }

        public int Id {
            get { return _id; }
            set { _id = value; }
        }

        public string Type {
            get { return _type; }
            set { _type = value; }
        }

        public string Class {
            get { return _class; }
            set { _class = value; }
        }

        public int Level {
            get { return _level; }
            set { _level = value; }
        }

        public TimeSpan PreparationTime {
            get { return _preparationTime; }
            set { _preparationTime = value; }
        }

        public float PreparationPrice
        {
            get { return _preparationPrice; }
            set { _preparationPrice = value; }
        }

        public TimeSpan UpgradeTime {
            get { return _upgradeTime; }
            set { _upgradeTime = value; }
        }

        public float UpgradePrice {
            get { return _upgradePrice; }
            set { _upgradePrice = value; }
        }

        public int NextId {
            get { return _nextId; }
            set { _nextId = value; }
        }

        public GameResources GraveLoot {
            get { return _graveLoot; }
            set { _graveLoot = value; }
        }

        public float Energy {
            get { return _energy; }
            set { _energy = value; }
        }

        public float EnergyBurnSpeed {
            get { return _energyBurnSpeed; }
            set { _energyBurnSpeed = value; }
        }

        public float EnergyRestoreSpeed {
            get { return _energyRestoreSpeed; }
            set { _energyRestoreSpeed = value; }
        }

        public float MinEnergyToRaid {
            get { return _minEnergyToRaid; }
            set { _minEnergyToRaid = value; }
        }

        public string Icon {
            get { return _icon; }
            set { _icon = value; }
        }

        public string BigIcon {
            get { return _bigIcon; }
            set { _bigIcon = value; }
        }

        public string SmallIcon {
            get { return _smallIcon; }
            set { _smallIcon = value; }
        }

        public int UltimateId {
            get { return _ultimateId; }
            set { _ultimateId = value; }
        }

        public float Health {
            get { return _health; }
            set { _health = value; }
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public string Description {
            get { return _description; }
            set { _description = value; }
        }

        public string TavernPortrait
        {
            get { return _tavernPortrait; }
            set { _tavernPortrait = value; }
        }

        public string MagicForgePortrait
        {
            get { return _magicForgePortrait; }
            set { _magicForgePortrait = value; }
        }

        #region IContainer Members

        public string DebugMessage {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        public Enums.Network.OperationResult OpResult {
            get { return _opResult; }
            set { _opResult = value; }
        }

        #endregion
    }
    #endregion
}
