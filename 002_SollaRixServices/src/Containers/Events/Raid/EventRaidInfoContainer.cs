/*
 * Carries one raid's summary: each side's nickname, level, clan and rating, the attacker's stars,
 * champions, mined resources and energy, the timing, the revenge flags, and the DebugMessage and
 * OpResult pair that every container here carries. protobuf-net numbers each public member
 * implicitly, in alphabetical order of name, so renaming, adding or removing one shifts the wire
 * layout both ends must share.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Events.Raid
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class EventRaidInfoContainer : IContainer
    {
        public int RaidId { get; set; }
        /// <summary>
        /// This is a plain field rather than a property, but AllPublic still serializes it; the
        /// same holds for UsedChampions below.
        /// </summary>
        public List<int> DamagedBuildingsClientIds;
        public string AttackerNickname { get; set; }
        public string DefenderNickname { get; set; }
        public int AttackerLevel { get; set; }
        public int DefenderLevel { get; set; }
        public string AttackerClanName { get; set; }
        public string DefenderClanName { get; set; }
        public int AttackerRating { get; set; }
        public int DefenderRating { get; set; }
        public int AttackerRatingDiff { get; set; }
        public int DefenderRatingDiff { get; set; }
        public int AttackerStars { get; set; }
        public int[] UsedChampions;
        public double SpentTime { get; set; }
        public int MinedGold { get; set; }
        public int MinedMana { get; set; }
        public DateTime RaidDateTime { get; set; }
        public TimeSpan RaidEndElapsedDateTime { get; set; }
        public int AttackerId { get; set; }
        public int DefenderId { get; set; }
        public float AttackerEnergy { get; set; }
        public float AttackerMaxEnergy { get; set; }
        public int AttackerTownHallLevel { get; set; }
        public bool Revenged { get; set; }
        public bool CanRevenge { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}
