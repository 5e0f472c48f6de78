/*
 * Relays a camera's OnPreCull and OnPostRender messages to the ShadowController on its parent
 * transform. Unity sends these messages only to scripts on a Camera's GameObject.
 */
using UnityEngine;

using Object = UnityEngine.Object;



namespace SollaRix.Client.Character.Shadow {

	public sealed class ShadowHelper : MonoBehaviour {

		private ShadowController _characterShadow;



		private ShadowController CharacterShadow {
			// The controller is looked up on the first call and then cached, so this object needs
			// a parent when a camera message first arrives.
			get { return this._characterShadow ?? (this._characterShadow = base.transform.parent.GetComponent<ShadowController>()); }
		}



		private void OnPreCull() { this.CharacterShadow.OnPreCull(); }

		private void OnPostRender() { this.CharacterShadow.OnPostRender(); }

		private void OnDestroy() { this._characterShadow = null; }

	}

}
