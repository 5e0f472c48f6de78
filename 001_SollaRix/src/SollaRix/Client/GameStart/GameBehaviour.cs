/*
 * Starts normal play: initializes CityBuilderController with false and sets the player castle
 * screen. It then starts chat, network, the city builder and a tutorial monitor as GameLogic
 * activities, in that order.
 */
using Assets.Scripts.Client.Activities;
using Assets.Scripts.Client.Network.Chat;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Network;
using SollaRix.Client.Settings;
using SollaRix.Client.Tutorial;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.GameStart
{
    public sealed class GameBehaviour : GameStartBehaviourBase
    {
        public override void StartGame(GameLogic gameLogic, NetworkLogic networkLogic, ChatLogic chatLogic)
        {
            CityBuilderController.Instance.Initialize(false);
            gameLogic.GameScreen = SollaRix.Services.Screen.PlayerСastle;

            gameLogic.StartActivity(chatLogic);
            gameLogic.StartActivity(networkLogic);
            gameLogic.StartActivity(CityBuilderController.Instance);           
            gameLogic.StartActivity(new TutorialsMonitor(gameLogic, MarkerStaticLibrary.Instance));
        }

        public override void StartGameUI()
        {
            // The leaderboard screen is initialized only if it exists; settings are loaded in
            // either case.
            if (global::SollaRix.Client.UI.GameUI.LeaderboardScreen != null)
            {
                global::SollaRix.Client.UI.GameUI.LeaderboardScreen.Initialize();
            }
            GameSettingsManager.Instance.LoadSettings();
        }
    }
}
