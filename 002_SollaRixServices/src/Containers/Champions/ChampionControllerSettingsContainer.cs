/*
 * Protobuf messages for champion settings, types and graves. The controller settings carry health,
 * invincibility, movement and ultimate values as public fields beside an array of catalog entries.
 * Champion types pair an id with a title and have a list wrapper. Grave locations hold a position
 * and a rotation and are gathered by a list whose Items starts empty. A harvest message carries
 * the grave ids to collect. Every type has its own OpResult and DebugMessage, so nested objects
 * and the wrapper around them each report a status.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Champions {
    #region CONTROLLER SETTINGS

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionControllerSettingsContainer : IContainer {
        /// <summary>
        /// AllPublic serializes public fields as well as properties, and these fields join the same
        /// alphabetical tag numbering as Entries, DebugMessage and OpResult, so renaming any of
        /// them reorders the tags.
        /// </summary>
        public int HealthChunks;
        public int HealthChunkCapacity;
        public float InvincibilityDuration;
        /// <summary>
        /// Three fields declared on one line are still three members with their own names and tags;
        /// a field left at 0 is not written and arrives as 0.
        /// </summary>
        public float CommonSpeed, MaxSpeed, Acceleration;
        public string UltimateId;
        public float BaseLevelOffset;

        /// <summary>
        /// Each element is a full catalog entry with its own OpResult and DebugMessage; the array
        /// is null unless set, and an empty array comes back as null after a protobuf-net round
        /// trip.
        /// </summary>
        private ChampionsCatalogEntryContainer[] _entries;
        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionsCatalogEntryContainer[] Entries {
            get { return _entries; }
            set { _entries = value; }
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

    #region CHAMPION TYPES

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ChampionTypeContainer : IContainer {
        private int _typeId;
        private string _title;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionTypeContainer() {
        }

        public int TypeId {
            get { return _typeId; }
            set { _typeId = value; }
        }

        public string Title {
            get { return _title; }
            set { _title = value; }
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

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ChampionTypesListContainer : IContainer {
        /// <summary>
        /// protobuf-net takes its name and tag from the property ChampionTypes, while
        /// BinaryFormatter under [Serializable] uses the field name _tbTypes, so renaming either
        /// one affects a different serializer.
        /// </summary>
        private ChampionTypeContainer[] _tbTypes;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionTypesListContainer() {
        }

        public ChampionTypeContainer[] ChampionTypes {
            get { return _tbTypes; }
            set { _tbTypes = value; }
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

    #region CHAMPION GRAVES

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionGraveLocationContainer : IContainer {
        private int _id;
        private int _championCatalogId;
        /// <summary>
        /// IntVector2 must itself be a type protobuf-net can serialize, or serializing this
        /// container fails.
        /// </summary>
        private IntVector2 _position;
        /// <summary>
        /// A byte limits Rotation to the range 0 to 255; how a value maps to an angle is left to
        /// the code that reads it.
        /// </summary>
        private byte _rotation;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionGraveLocationContainer() {
        }

        public int Id {
            get { return _id; }
            set { _id = value; }
        }

        public int ChampionCatalogId {
            get { return _championCatalogId; }
            set { _championCatalogId = value; }
        }

        public IntVector2 Position {
            get { return _position; }
            set { _position = value; }
        }

        public byte Rotation {
            get { return _rotation; }
            set { _rotation = value; }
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

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionGraveLocationsListContainer : IContainer {
        /// <summary>
        /// Unlike the other collections, Items starts as an empty list, so callers can Add without
        /// a null check; protobuf-net runs this initializer and then appends the received items to
        /// the list.
        /// </summary>
        public List<ChampionGraveLocationContainer> Items = new List<ChampionGraveLocationContainer>();

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        #region IOperationResult Members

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

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionGravesHarvestContainer : IContainer {
        /// <summary>
        /// The grave ids to collect in one request; null and an empty array look the same once they
        /// pass through protobuf-net.
        /// </summary>
        private int[] _collectGravesIds;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public ChampionGravesHarvestContainer() {
        }

        public int[] CollectGravesIds {
            get { return _collectGravesIds; }
            set { _collectGravesIds = value; }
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
