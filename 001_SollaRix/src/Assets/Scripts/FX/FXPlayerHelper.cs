/*
 * Plays groups of effect objects on timers. Play starts one coroutine per configured group, all in
 * the same frame, so the groups run in parallel. Each group waits its own delay and then activates
 * its objects. It keeps them active for the longest particle lifetime it finds, or for the
 * configured MaxPlayTime if that is larger, and then deactivates them.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

using SollaRix.Client.Extensions;

namespace Assets.Scripts.FX
{
	public class FXPlayerHelper : MonoBehaviour
	{
		[Serializable]
		public class FXGroup
		{
			[SerializeField] public List<GameObject> GameObjectsGroup;

			[SerializeField] public float DelayTime;

			[SerializeField] public float MaxPlayTime;

			public FXGroup()
			{
				GameObjectsGroup = new List<GameObject>();
				DelayTime = 0.0f;
				MaxPlayTime = 0.0f;
			}

			public System.Collections.IEnumerator Play()
			{
				yield return new WaitForSeconds(DelayTime);

				foreach (var go in GameObjectsGroup)
				{
					go.SetActive(true);
					var systems = go.GetComponentsInChildren<ParticleSystem>(true);
					if (systems != null)
					{
						// MaxPlayTime only grows: it keeps the larger of its current value and
						// each object's GetMaximalLifetime result, and that value carries over
						// into later plays.
						MaxPlayTime = Math.Max(MaxPlayTime, systems.GetMaximalLifetime());
					}
				}

				yield return new WaitForSeconds(MaxPlayTime);

				foreach (var go in GameObjectsGroup)
				{
					go.SetActive(false);
				}
			}
		}

		[SerializeField] private List<FXPlayerHelper.FXGroup> _fxGroups;

		public void Play()
		{
			foreach (FXPlayerHelper.FXGroup group in _fxGroups)
			{
				// Groups do not wait for one another, and calling Play again while earlier
				// coroutines are running starts new ones on the same objects.
				StartCoroutine(group.Play());
			}
		}
	}
}
