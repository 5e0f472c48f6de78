/*
 * Ties a PvE raid context to the raid screen. Activation opens the screen in PvE mode with the map
 * name, and the screen's end-raid request ends the raid in the context. Disposal unhooks that
 * request and closes the screen.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Raid;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.Contexts.ContextControllers.Raid
{
    public class PvERaidContextController : IContextController
    {
        private readonly PvERaidContext _context;
        private readonly RaidScreen _raidScreen;
        private readonly string _mapName;

        public PvERaidContextController(PvERaidContext context, RaidScreen raidScreen, string mapName)
        {
            _context = context;
            _raidScreen = raidScreen;
            _mapName = mapName;

            // Hooked at construction rather than in Activate, so the handler is live for the
            // controller's whole life until Dispose removes it.
            _raidScreen.EndRaidRequest += RaidScreenOnEndRaidRequest;
        }

        void IContextController.Activate()
        {
            if (_raidScreen != null)
            {
                _raidScreen.OpenScreenPve(_mapName);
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
