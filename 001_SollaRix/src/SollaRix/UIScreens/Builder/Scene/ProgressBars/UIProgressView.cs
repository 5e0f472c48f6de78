/*
 * Progress bar widget with a text label that can be pinned over a transform or over a tile's top
 * anchor. Setting ProgressValue or ProgressText stores the value and pushes it to the bar or label
 * when present. AnchorTo records the anchor in Anchor so callers can check whether a re-anchor is
 * needed.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Scene.ProgressBars
{
	public sealed class UIProgressView : MonoBehaviour
	{
		[SerializeField]
		private UIWidget _panel;

		[SerializeField]
		private UIProgressBar _progressBar;

		[SerializeField]
		private UILabel _progressLabel;

		private string _progressText;
		public string ProgressText
		{
			get { return _progressText; }
			set
			{
				_progressText = value;
				if (_progressLabel != null)
				{
					_progressLabel.text = value;
				}
			}
		}
		
		private float _progressValue;
		public float ProgressValue
		{
			get { return _progressValue; }
			set
			{
				_progressValue = value;
				if (_progressBar != null)
				{
					_progressBar.value = value;
				}
			}
		}

		public Transform Anchor { get; private set; }

		public void AnchorTo(Transform anchorTransform)
		{
			_panel.SetAnchor(anchorTransform);
			// Applies the new anchor at once rather than waiting for a later anchor update.
			_panel.ResetAndUpdateAnchors();
			Anchor = anchorTransform;
		}

		public void AnchorTo(TileComponent tileComponent)
		{
			// Uses the tile's UIAnchorsController, attaching one if the tile has none, and pins
			// the view to its top anchor.
			var uiAnchors = UIAnchorsController.GetOrAttach(tileComponent);
			AnchorTo(uiAnchors.TopAnchor);
		}

		private void Awake()
		{
			// A reference left unset in the inspector falls back to a component on the same
			// object; only one still missing after that is logged.
			if (_panel == null)
			{
				_panel = GetComponent<UIWidget>();
				if (_panel == null)
				{
					Debug.LogError("Panel reference missing!", this);
				}
			}
			if (_progressBar == null)
			{
				_progressBar = GetComponent<UIProgressBar>();
				if (_progressBar == null)
				{
					Debug.LogError("Progress bar reference missing!", this);
				}
			}
			if (_progressLabel == null)
			{
				_progressLabel = GetComponent<UILabel>();
				if (_progressLabel == null)
				{
					Debug.LogError("Progress label reference missing!", this);
				}
			}
		}
	}
}
