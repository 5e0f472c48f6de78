/*
 * Runs one tutorial command tree as a game logic activity. Start resets the tree's status, can
 * snapshot GameObject active states through the marker library, builds fresh command links and
 * starts the tutorial. Update advances the tree each tick and asks GameLogic to stop this activity
 * once the tree is done. Stop stops the tutorial and, if restoring was requested, restores the
 * remembered states. The holder exists only when restoreStates is true, and Stop checks that same
 * flag.
 */
using Assets.Scripts.Client.Tutorial;
using SollaRix.Client.Extensions;
using SollaRix.Client.Tutorial._Ref;
using SollaRix.UIScreens.Builder.Buildings;
using SollaRix.Client.Character;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using UnityEngine;
using SollaRix.Client.Tutorial.UI;
using Assets.Scripts;

namespace SollaRix.Client.Tutorial
{
    public sealed class TutorialActivity : IGameLogicActivity
    {
        #region Private data

        private readonly TutorialCommandsRoot _tutorial;

        private readonly IMarkerStaticLibrary _library;

        private IStateHolder _holder;

        private ITutorialCommandLinks _links;

        /// <summary>
        /// Set only in the constructor; it decides both whether Start remembers states and whether
        /// Stop restores them.
        /// </summary>
        private readonly bool _restoreStates;

        #endregion

        #region Constructors

        public TutorialActivity(TutorialCommandsRoot tutorial, IMarkerStaticLibrary library, bool restoreStates = false)
        {
            _tutorial = tutorial;
            _library = library;
            _restoreStates = restoreStates;
        }

        #endregion

        void IGameLogicActivity.Start()
        {
            // Resetting before the start means a tree kept from an earlier run does not begin
            // already done.
            _tutorial.ResetStatus();

            if (_restoreStates)
            {
                _holder = new GameObjectActiveStateHolder(_library);
                // The snapshot is taken before StartTutorial, so it holds the states from before
                // any command runs.
                _holder.RememberStates();
            }

            _links = new TutorialCommandLinks(_library);
            _tutorial.StartTutorial(_links);
        }

        void IGameLogicActivity.Update()
        {
            _tutorial.Update();

            if (_tutorial.IsDone)
                GameLogic.Instance.StopActivity(this);
        }

        void IGameLogicActivity.Stop()
        {
            _tutorial.Stop();

            if (_restoreStates)
            {
                _holder.RestoreStates();
            }
        }

        void IGameLogicActivity.Destroy()
        {
        }
    }
}
