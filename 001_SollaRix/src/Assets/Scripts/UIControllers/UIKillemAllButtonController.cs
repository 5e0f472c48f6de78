/*
 * Debug helper that destroys every root game object it finds and logs each name. It then
 * alternates garbage collection with unloading unused assets.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Logger;
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.UIControllers
{
sealed public class UIKillemAllButtonController: MonoBehaviour
{
    public void OnClick()
    {
        DestroyAll();
    }

	private static void DestroyAll()
	{
		// FindObjectsOfType returns only active objects, so inactive roots are left in place.
		GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject> ();
		List<GameObject> rootObjects = new List<GameObject> ();
		foreach (var go in allObjects) 
			if (go.transform.parent == null)
				rootObjects.Add (go);

		GameLogger.Info(string.Format("Found {0} objects", rootObjects.Count));

		foreach (var go in rootObjects)
		{
			GameLogger.Info(string.Format("Destroy {0}", go.name));
			DNTransformExt.Destroy(go);
		}

		GameLogger.Info("GC.Collect");
		GC.Collect();
		GameLogger.Info("Resources.UnloadUnusedAssets");
		Resources.UnloadUnusedAssets();
		GameLogger.Info("GC.Collect");
		GC.Collect();
		GameLogger.Info("Resources.UnloadUnusedAssets");
		Resources.UnloadUnusedAssets();
		GameLogger.Info("GC.Collect");
		GC.Collect();
	}
}
}
