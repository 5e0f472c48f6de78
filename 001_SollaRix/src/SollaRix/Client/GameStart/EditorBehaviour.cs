/*
 * Starts the city editor: initializes CityBuilderController with true, sets the editor screen and
 * starts only the builder activity, without chat or network. The UI step opens the city editor
 * screen.
 */
using Assets.Scripts.Client.Network.Chat;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Settings;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Network;
using SollaRix.Services;

namespace SollaRix.Client.GameStart
{
    public sealed class EditorBehaviour : GameStartBehaviourBase
    {
        public override void StartGame(GameLogic gameLogic, NetworkLogic networkLogic, ChatLogic chatLogic)
        {
            CityBuilderController.Instance.Initialize(true);
            gameLogic.GameScreen = Screen.CityEditor;

            gameLogic.StartActivity(CityBuilderController.Instance);
        }

        public override void StartGameUI()
        {
            global::SollaRix.Client.UI.GameUI.CityEditor.OpenScreen();
        }
    }
}
