/*
 * Shows one of four rotated projection variants of an object by toggling their renderers, while
 * the variant objects themselves stay active. Because of ExecuteInEditMode, Awake also runs in the
 * editor. Awake checks that every variant is assigned and sits under this transform, caches each
 * variant's renderers, and hides them all. After that, Enable switches the visible set and Disable
 * hides every set.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.Projections
{
	[ExecuteInEditMode]
	public sealed class ProjectionControllerComponent : MonoBehaviour
	{
		/// <summary>
		/// Index n holds the variant for n times 90 degrees. Awake reads indices 0 to 3, so the
		/// array needs at least four entries. The getters return null when it is shorter, but the
		/// setters write without that check.
		/// </summary>
		public GameObject[] Projections;
		public GameObject Deg000 { get { return SafeGet(Projections, 0); } set { Projections[0] = value; } }
		public GameObject Deg180 { get { return SafeGet(Projections, 2); } set { Projections[2] = value; } }
		public GameObject Deg090 { get { return SafeGet(Projections, 1); } set { Projections[1] = value; } }
		public GameObject Deg270 { get { return SafeGet(Projections, 3); } set { Projections[3] = value; } }

		private byte _rotation;
		private readonly IDictionary<byte, Renderer[]> _renderers = new Dictionary<byte, Renderer[]>();

		private void Awake()
		{
			var errorBuilder = new StringBuilder();

			for (byte rotation = 0, rotationsCount = 4; rotation < rotationsCount; rotation++)
			{
				var projection = Projections[rotation];

				if (projection != null)
				{
					// Activated first because GetComponentsInChildren skips inactive objects by
					// default. Without this, renderers of a hidden variant would never be cached
					// or toggled.
					projection.SetActive(true);
					_renderers[rotation] = GetRenderers(projection);
				}
				else
				{
					// A missing variant gets an empty renderer list, so enabling or disabling that
					// rotation later does nothing.
					_renderers[rotation] = new Renderer[0];
					errorBuilder.AppendFormat("{0} degrees reference missing!", 90 * rotation).AppendLine();
				}
			}

			if (errorBuilder.Length > 0)
			{
				Debug.LogError(errorBuilder.ToString(), this);
			}

			// checking
			for (int i = 0, count = Projections.Length; i < count; i++)
			{
				var projection = Projections[i];

				if (projection == null)
					continue;

				if (!FindTransform(transform, projection.transform))
				{
					Debug.LogError("Not child", projection);
				}
			}
		}

		public void Enable(byte rotation)
		{
			// The previous set is hidden before the new one is shown. Enabling the current
			// rotation again switches it off and then on, so it ends visible.
			SetRotationEnabled(_rotation, false);
			SetRotationEnabled(rotation, true);

			_rotation = rotation;
		}

		public void Disable()
		{
			// _rotation is left unchanged, so the next Enable first hides this same already-hidden
			// set.
			for (byte rotation = 0, rotationsCount = 4; rotation < rotationsCount; rotation++)
			{
				SetEnabled(_renderers[rotation], false);
			}
		}

		private static bool FindTransform(Transform parent, Transform child)
		{
			// Walks up from child and returns true as soon as some node's parent is the given
			// parent, meaning child lies anywhere below it. Returns false at the scene root.
			while (true)
			{
				if (child == null) return false;
				if (child.parent == parent) return true;

				child = child.parent;
			}
		}

		private static GameObject SafeGet(GameObject[] array, int index)
		{
			return array != null && array.Length > index ? array[index] : null;
		}

		private static Renderer[] GetRenderers(GameObject gameObject)
		{
			var renderers = gameObject.GetComponentsInChildren<Renderer>();
			SetEnabled(renderers, false);
			return renderers;
		}

		private void SetRotationEnabled(byte rotation, bool enabled)
		{
			Renderer[] renderers;
			if (_renderers.TryGetValue(rotation, out renderers) && renderers != null)
			{
				SetEnabled(renderers, enabled);
			}
		}

		private static void SetEnabled(IList<Renderer> renderers, bool enabled)
		{
			for (int i = 0, count = renderers.Count; i < count; i++)
			{
				var renderer = renderers[i];

				if (renderer != null)
				{
					renderer.enabled = enabled;
				}
			}
		}
	}
}
