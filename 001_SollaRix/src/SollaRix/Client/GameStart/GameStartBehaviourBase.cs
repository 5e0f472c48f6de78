using Assets.Scripts.Client.Network.Chat;
using SollaRix.Client.Network;
using UnityEngine;

namespace SollaRix.Client.GameStart
{
    /// <summary>
    /// How the main level starts: which activities GameLogic runs and which screen GameUI opens.
    /// An asset of a derived type can be assigned to GameLogic.GameStartBehaviour; when none is
    /// assigned GameLogic takes GetDefault.
    /// </summary>
    public abstract class GameStartBehaviourBase : ScriptableObject
    {
        /// <summary>
        /// The normal game start (GameBehaviour). A new instance is created on every call.
        /// </summary>
        public static GameStartBehaviourBase GetDefault()
        {
            return CreateInstance<GameBehaviour>();
        }

        /// <summary>
        /// Called once from GameLogic.Start, after the asset collections are loaded.
        /// </summary>
        public abstract void StartGame(GameLogic gameLogic, NetworkLogic networkLogic, ChatLogic chatLogic);

        /// <summary>
        /// Called once from GameUI.Start, one frame after the UI registry is filled.
        /// </summary>
        public abstract void StartGameUI();
    }
}
