/*
 * Kinds of buildings and road pieces for the technology tree; Undefined is 0 and the rest count up
 * from 1 in declared order.
 */
using UnityEngine;

namespace Assets.Scripts.Client.Mechanics.Buildings.TechnologicalTree
{
    public enum TechnologyType
    {
        Undefined = 0,
        /// <summary>
        /// Values after Undefined are implicit, so inserting a member shifts every later number,
        /// which matters wherever these numbers are stored or sent.
        /// </summary>
        MainHall,
        Portal,
        GoldMine,
        ElixirBrewery,
        GoldStorage,
        ElixirStorage,
        MagicForge,
        Tavern,
        HutOfABuilder,
        RoadStraight,
        RoadTurn,
        RoadThreeWayCross,
        BarrelThrower,
        RocketLauncher,
        Coals,
        Electroshockers,
        Flamethrower,
        Floormines,
        HiddenTesla,
        HiddenSpikes,
        Threadmill,
        Wallmines
    }
}
