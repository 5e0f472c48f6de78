/*
 * Raid context for the tutorial raid. The raid controller gets the supplied champions, raid class
 * and PvE map index, and the context controller works over the raid screen. EndTutorialRaid
 * returns to the player map like the other raid contexts do.
 */
using SollaRix;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.UI;
using SollaRix.Services.Enums.Raid;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers.Raid;
using Assets.Scripts.Contexts.Transitions.FromRaid;

namespace Assets.Scripts.Contexts.Raid
{
    public class TutorialRaidContext : RaidContext
    {
        public TutorialRaidContext(
            IContextManager contextManager,
            GameLogic gameLogic,
            RaidController raidController,
            RaidChampionsCollection champions,
            RaidClass raidClass,
        int mapPvEindex) :
            base(contextManager, gameLogic)
        {
            // The controller only needs to know whether the class is Replay.
            ContextController = new TutorialRaidContextController(this, GameUI.RaidScreen, raidClass == RaidClass.Replay);
            // Champions, raid class and mapPvEindex are passed through unchanged; this context
            // keeps none of them.
            raidController.StartRaidTutorial(champions, raidClass, mapPvEindex);
        }

        /// <summary>
        /// The type stays RaidTutorial even when raidClass is Replay.
        /// </summary>
        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.RaidTutorial; }
        }

        public void EndTutorialRaid()
        {
            ContextManager.StartTransition(new RaidToPlayerMapTransition(
                                               ContextManager,
                                               CityBuilderController.Instance));
        }
    }
}
