using UnityEngine;

using Object = UnityEngine.Object;



namespace SollaRix.Client.Character.Shadow {

	/// <summary>
	/// Sits on the character with a shadow camera as its child (see ShadowHelper). The caster is
	/// shown only while that camera renders, so it never appears in the main view.
	/// </summary>
	public sealed class ShadowController : MonoBehaviour {

		public GameObject ShadowCaster;



		private void Awake() {
			if(this.ShadowCaster != null) { this.ShadowCaster.SetActive(false); }
		}

		public void OnPreCull() {
			if(this.ShadowCaster != null) { this.ShadowCaster.SetActive(true); }
		}

		public void OnPostRender() {
			if(this.ShadowCaster != null) { this.ShadowCaster.SetActive(false); }
		}

	}

}
