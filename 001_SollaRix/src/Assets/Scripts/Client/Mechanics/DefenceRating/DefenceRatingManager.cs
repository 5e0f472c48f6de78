/*
 * Sums the catalog DefenceRating of every tile on a map into one static value that lasts until the
 * next calculation; a null map resets it to zero.
 */
using SollaRix.Services;
using System;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;


namespace Assets.Scripts.Client.Mechanics.DefenceRating
{
    /// <summary>
    /// Рассчитывает рейтинг защиты замка.
    /// </summary>
    public static class DefenceRatingManager
    {
        /// <summary>
        /// Shared by all callers; holds the last computed total, and 0 before any calculation.
        /// </summary>
        static float _castleDefenceRating = 0;

        public static float CastleDerfenceRating
        {
         get { return _castleDefenceRating; }   
        }

        /// <summary>
        /// Рассчитывает защиту от разрушений
        /// </summary>
        public static void CalculateDefenceRating(Map map)
        {
            if (map==null)
            {
                _castleDefenceRating = 0;
                return; 
            }

            var result = 0.0f;
            
            foreach (var structure in map.Tiles)
            {
                // Each tile is looked up by its Type, so repeated tiles each add their rating,
                // e.g. three tiles rated 2.5 add 7.5.
                result += ReferenceDataScenario.Instance.GetCatalogItem(structure.Type).DefenceRating;
            }

            _castleDefenceRating = result;
        }
            

    }
}
