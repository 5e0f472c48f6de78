/*
 * Shows several progress bars stacked as layers, with a title, text and optional icon. Awake sizes
 * a value array to match the bar array, and each layer index refers to the same slot in both.
 * SetLayerValue writes both, while GetLayerValue reads only the stored copy. ShowLayers and
 * ShowLayer change which bars are active without touching values.
 */
using UnityEngine;

using SollaRix.Client.Extensions.AtlasTools;

namespace SollaRix.UIControllers
{
	/// <summary>
	/// Progressbar, состоящий из нескольких слоев
	/// </summary>
	public class UIMultiProgressBarControl: MonoBehaviour
	{
		[SerializeField] private UILabel          _titleLabel;
		[SerializeField] private UILabel          _textLabel;
		[SerializeField] private UISprite         _iconSprite;
		[SerializeField] private UIProgressBar[]  _progressBars;

		private string          _title;
		private string          _text;
		/// <summary>
		/// This is allocated in Awake, so layer values cannot be read or written before Awake has
		/// run.
		/// </summary>
		private float[]         _values;

		public string Title
		{
			get { return _title; }
			set
			{
				_title = value;
				if(_titleLabel != null) _titleLabel.text = value;
			}
		}

		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				if(_textLabel != null) _textLabel.text = value;
			}
		}

		public void ShowIcon(string iconInfo, bool pixelPerfect)
		{
			if (_iconSprite != null)
				AtlasHolder.ShowIcon(_iconSprite, iconInfo, pixelPerfect);
		}
		
		public void HideIcon()
		{
			if (_iconSprite != null)
				_iconSprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// Out-of-range layers return NaN rather than throwing; with three bars, for example, layer
		/// 3 returns NaN.
		/// </summary>
		public float GetLayerValue(int layer)
		{
			return (layer < 0 || layer >= _values.Length) ? float.NaN : _values[layer];
		}

		public void SetLayerValue(int layer, float value)
		{
			// Out-of-range layers are ignored, but a null bar within range still has its value
			// stored.
			if (layer < 0 || layer >= _values.Length) return;

			_values[layer] = value;
			var progressBar = _progressBars[layer];

			if (progressBar != null) 
				progressBar.value = value;
		}

		/// <summary>
		/// Activates the first layers bars and deactivates the rest. With four bars, ShowLayers(2)
		/// shows bars 0 and 1, and ShowLayers(0) hides all.
		/// </summary>
		public void ShowLayers(int layers)
		{
			for (int i = 0; i < _progressBars.Length; i++)
			{
				var bar = _progressBars[i];
				if(bar != null)
				{
					bar.gameObject.SetActive(i < layers);
				}
			}
		}

		/// <summary>
		/// Only the bar at layer stays active, and an out-of-range layer hides them all.
		/// </summary>
		public void ShowLayer(int layer)
		{
			for (int i = 0; i < _progressBars.Length; i++)
			{
				var bar = _progressBars[i];
				if(bar != null)
				{
					bar.gameObject.SetActive(i == layer);
				}
			}
		}

		private void Awake()
		{
			if (_titleLabel  == null) Debug.LogError("TitleLabel reference missing!", this);
			if (_textLabel   == null) Debug.LogError("TextLabel reference missing!", this);
			if (_iconSprite == null) Debug.LogError("IconSprite reference missing!", this);

			_values = new float[_progressBars.Length];

			for (int i = 0; i < _progressBars.Length; i++)
			{
				var bar = _progressBars[i];
				if(bar == null)
				{
					Debug.LogError("ProgressBar reference missing in ProgressBar at index " + i);
				}
			}
		}

		#region TEST

		[ContextMenu("Hide layers")]
		private void HideLayers()
		{
			ShowLayers(0);
		}

		[ContextMenu("Show first layer")]
		private void ShowFirstLayer()
		{
			ShowLayers(1);
		}

		[ContextMenu("Show all layers")]
		private void ShowAllLayers()
		{
			ShowLayers(_progressBars.Length);
		}

		#endregion TEST
	}
}
