/*
 * Switches to the tutorial raid by raising Finished inside Start with a TutorialRaidContext. The
 * context is built from the stored raid controller, champion collection, raid class and PvE map
 * index, plus the GameLogic singleton. Nothing is loaded or awaited, so no handlers need
 * detaching; Stop simply reports failure with no context.
 */
using System;
using Assets.Scripts.Contexts.Raid;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Services.Enums.Raid;

namespace Assets.Scripts.Contexts.Transitions
{
    public class ToTutorialRaidTrainsition: IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly RaidController _raidController;
        private readonly RaidChampionsCollection _champions;
        private readonly RaidClass _raidClass;
        private readonly int _mapPvEindex;

        public ToTutorialRaidTrainsition(IContextManager contextManager,
            RaidController raidController, RaidChampionsCollection champions, RaidClass raidClass, int mapPvEindex)
        {
            _contextManager = contextManager;
            _raidController = raidController;
            _champions = champions;
            _raidClass = raidClass;
            _mapPvEindex = mapPvEindex;
        }

        public event Action<IContextTransition, bool, ILocalContext> Finished;
        void IContextTransition.Start()
        {
            // Finished fires before Start returns, so a subscriber has to be attached before Start
            // is called.
            Finished.SafeInvoke(this, true,
                                new TutorialRaidContext(_contextManager, GameLogic.Instance, _raidController,
                                                        _champions, _raidClass, _mapPvEindex));
        }

        void IContextTransition.Stop()
        {
            Finished.SafeInvoke(this, false, null);
        }
    }
}
