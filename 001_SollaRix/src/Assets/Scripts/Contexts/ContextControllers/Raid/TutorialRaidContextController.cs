/*
 * Ties the tutorial raid context to the raid screen. Activation opens the tutorial screen with the
 * fake-replay flag given at construction, and an end-raid request calls EndTutorialRaid instead of
 * a normal raid end. Disposal unhooks the request and closes the screen.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Raid;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.Contexts.ContextControllers.Raid
{
    public class TutorialRaidContextController : IContextController
    {
        private readonly TutorialRaidContext _context;
        private readonly RaidScreen _raidScreen;
        /// <summary>
        /// Fixed at construction, so every Activate reopens the screen with the same value.
        /// </summary>
        private readonly bool _isFakeReplayRaid;

        public TutorialRaidContextController(TutorialRaidContext context, RaidScreen raidScreen, bool isFakeReplayRaid)
        {
            _context = context;
            _raidScreen = raidScreen;
            _isFakeReplayRaid = isFakeReplayRaid;

            // One handler per controller, attached here and removed in Dispose.
            _raidScreen.EndRaidRequest += RaidScreenOnEndRaidRequest;
        }

        void IContextController.Activate()
        {
            if (_raidScreen != null)
            {
                _raidScreen.OpenScreenTutorial(_isFakeReplayRaid);
            }
        }

        void IContextController.Dispose()
        {
            if (_raidScreen != null)
            {
                _raidScreen.EndRaidRequest -= RaidScreenOnEndRaidRequest;
                _raidScreen.CloseScreen();
            }
        }

        private void RaidScreenOnEndRaidRequest()
        {
            _context.EndTutorialRaid();
        }
    }
}
