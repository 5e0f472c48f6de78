/*
 * Ties a raid on the player's own map to the raid screen. Activation opens the screen in own-map
 * mode, and the end-raid request ends the raid in the context. Disposal unhooks that request and
 * closes the screen.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Raid;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.Contexts.ContextControllers.Raid
{
    public class SelfRaidContextController : IContextController
    {
        private readonly SelfRaidContext _context;
        private readonly RaidScreen _raidScreen;

        public SelfRaidContextController(SelfRaidContext context, RaidScreen raidScreen)
        {
            _context = context;
            _raidScreen = raidScreen;

            // Kept from construction until Dispose, so an end-raid request reaches the context
            // even before Activate.
            _raidScreen.EndRaidRequest += RaidScreenOnEndRaidRequest;
        }

        void IContextController.Activate()
        {
            if (_raidScreen != null)
            {
                _raidScreen.OpenScreenOwn();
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
            _context.EndRaid();
        }
    }
}
