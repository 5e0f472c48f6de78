/*
 * Carries the id, name, rating and map of a map shown as a preview before a raid, built from
 * either a player's raid map or a computer-made PvE map.
 */
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Maps;

namespace Assets.Scripts.Contexts.Models
{
    public class MapPreviewModel
    {
        public MapPreviewModel(int id, string name, int rating, CommonMapContainer commonMap)
        {
            Id = id;
            Name = name;
            Rating = rating;
            CommonMap = commonMap;
        }

        /// <summary>
        /// For a player map, the player's id, login and rating become Id, Name and Rating, and the
        /// player's level and common map are kept as well.
        /// </summary>
        public MapPreviewModel(PlayerRaidMapContainer container)
            : this(container.PlayerId, container.PlayerLogin, container.PlayerRating, container.CommonMap)
        {
            Level = container.PlayerLevel;
        }

        /// <summary>
        /// A PvE map passes 0 as its rating and null as its common map, and Level keeps its default
        /// of 0.
        /// </summary>
        public MapPreviewModel(PveRaidMapContainer container)
            : this(container.MapId, container.MapName, 0, null)
        {
            
        }

        public int Id { get; private set; }

        /// <summary>
        /// The player's level; computer-made maps have none, so it stays 0.
        /// </summary>
        public int Level { get; private set; }

        public string Name { get; private set; }

        public int Rating { get; private set; }

        public CommonMapContainer CommonMap { get; private set; }
    }
}
