/*
 * Runs a map switch as a game-logic activity. Start tears down the previous map at once and
 * schedules the load of the next map for the following frame through GameLogic.NextFrame.
 * Unloading clears the resource storage and production managers, lets the old loader release its
 * state, destroys the old map object and frees memory. Loading then fills the new map object,
 * invokes the finished callback, frees memory again and stops this activity. Stop only sets a
 * flag.
 */
namespace Assets.Scripts.Client.GameMap {
    using UnityEngine;
    using System;
	using global::SollaRix;
	using global::SollaRix.Client;
	using global::SollaRix.Client.Collections;
	using global::SollaRix.Client.Extensions;
	using global::SollaRix.Client.GameMap.MapLoaders;
	using global::SollaRix.Client.Mechanics.Buildings.Resources.Production;
    using global::SollaRix.Client.Mechanics.Buildings.Resources.Storage;
    using global::SollaRix.Services.MapFormats.v4;

	public class MapLoadingActivity: IGameLogicActivity
	{
		public MapLoadingActivity(Map map, GameLogic gameLogic, IMapLoader oldMapLoader, IMapLoader newMapLoader, Action finished, GameObject oldMapGameObject, GameObject newMapGameObject)
		{
			_map = map;
			_gameLogic = gameLogic;
			_oldMapLoader = oldMapLoader;
			_newMapLoader = newMapLoader;
			_finishedAction = finished;
			_oldMapGameObject = oldMapGameObject;
			_newMapGameObject = newMapGameObject;
		}

	    #region IGameLogicActivity

		void IGameLogicActivity.Start()
		{
            UnloadPreviousMap();
		    _gameLogic.NextFrame(LoadNextMap);
		}

		void IGameLogicActivity.Update()
		{
		}

		void IGameLogicActivity.Stop()
		{
			_isStopped = true;
		}

		void IGameLogicActivity.Destroy()
		{
		}

	    #endregion

        private readonly Map _map;
		private readonly GameLogic _gameLogic;
        private readonly IMapLoader _oldMapLoader;
        private readonly IMapLoader _newMapLoader;
		private readonly Action _finishedAction;
        private readonly GameObject _oldMapGameObject;
        private readonly GameObject _newMapGameObject;
        private bool _isStopped;
		
        private void UnloadPreviousMap()
		{
            ResourceStorageManager.Instance.Clear();
            ResourceProductionManager.Instance.Clear();
            // A null old loader is tolerated; the resource managers are cleared and the old map
            // object is destroyed either way.
            if (_oldMapLoader != null) {
                _oldMapLoader.UnloadMap();
            }
			TransformExtensions.Destroy(_oldMapGameObject);
		    GC.Collect();
		    AssetsManager.UnloadAllResources();
		}

		private void LoadNextMap()
		{
			// Stop can arrive between Start and the scheduled frame; returning here leaves the new
			// map unloaded and the finished action uncalled.
			if (_isStopped) {
				return;				
			}
            _newMapLoader.LoadMap(_map, _newMapGameObject.transform);
			_finishedAction.SafeInvoke();
            GC.Collect();
            AssetsManager.UnloadAllResources();
            // On a completed load the activity ends itself here; no other path in this class stops
            // it.
            _gameLogic.StopActivity(this);
		}
	}
}
