/*
 * Ties a PvP raid context to the raid screen. Activation opens the screen in PvP mode with the
 * opponent's id and login, and the screen's end-raid request ends the raid in the context.
 * Disposal unhooks that request and closes the screen.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Raid;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.Contexts.ContextControllers.Raid
{
	public class PvPRaidContextController : IContextController
    {
        private readonly PvPRaidContext _context;
        private readonly RaidScreen _raidScreen;
        private readonly int _opponentId;
        private readonly string _opponentLogin;

        public PvPRaidContextController(PvPRaidContext context, RaidScreen raidScreen, int opponentId, string opponentLogin)
        {
            _context = context;
            _raidScreen = raidScreen;
            _opponentId = opponentId;
            _opponentLogin = opponentLogin;

            // Subscribed from construction until Dispose, so one controller adds one handler to
            // the shared screen.
            _raidScreen.EndRaidRequest += RaidScreenOnEndRaidRequest;
        }

        void IContextController.Activate()
        {
            if (_raidScreen != null)
            {
                _raidScreen.OpenScreenPvp(_opponentId, _opponentLogin);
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
