/*
 * Message box whose title and message contain mask tokens that are replaced with values before
 * display. Masks listed in the inspector seed two dictionaries with empty values, and
 * SetTitleMaskValue and SetMessageMaskValue fill them. Show substitutes them into the current
 * Title and Message, upper-casing the title when titleCapitalized is set. An optional counter
 * drives the accept button text every frame until Hide clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using SollaRix.Client.Model;
using UnityEngine;

namespace Assets.Scripts.UIControllers
{
	public sealed class UIMaskedMessageBoxController : UIMessageBoxController
	{
		[SerializeField]
		private Boolean titleCapitalized = true;
		[SerializeField]
		private string[] titleMasks;
		[SerializeField]
		private string[] messageMasks;

		private IDictionary<String, String> _titleDictionary;
		private IDictionary<String, String> _messageDictionary;

		private ICounter counter;

		/// <summary>
		/// The mask dictionaries are created on first use or in Start, whichever comes first.
		/// </summary>
		protected override void Start()
		{
			base.Start();

			_titleDictionary = _titleDictionary ?? CreateDictionary(titleMasks);
			_messageDictionary = _messageDictionary ?? CreateDictionary(messageMasks);
		}

		/// <summary>
		/// Each frame while a counter is set, the accept button text is replaced with its Count,
		/// formatted in invariant culture.
		/// </summary>
		private void Update()
		{
			if (counter != null)
			{
				AcceptText = counter.Count.ToString(CultureInfo.InvariantCulture);
			}
		}

		public ICounter AcceptCounter
		{
			set { counter = value; }
		}

		public Boolean SetTitleMaskValue(String mask, String value)
		{
			return SetExistingValue(_titleDictionary ?? (_titleDictionary = CreateDictionary(titleMasks)), mask, value);
		}

		public Boolean SetTitleMaskValue(System.Object mask, System.Object value)
		{
			return SetTitleMaskValue(mask.ToString(), value.ToString());
		}

		public Boolean SetMessageMaskValue(String mask, String value)
		{
			return SetExistingValue(_messageDictionary ?? (_messageDictionary = CreateDictionary(messageMasks)), mask, value);
		}

		public Boolean SetMessageMaskValue(System.Object mask, System.Object value)
		{
			return SetMessageMaskValue(mask.ToString(), value.ToString());
		}

		public void FormatMessageText()
		{
			Message = FormatText(Message, _messageDictionary ?? (_messageDictionary = CreateDictionary(messageMasks)));
		}

		public void FormatTitleText()
		{
			var titleTmp = FormatText(Title, _titleDictionary ?? (_titleDictionary = CreateDictionary(titleMasks)));
			Title = titleCapitalized ? titleTmp.ToUpper() : titleTmp;
		}

		/// <summary>
		/// Substitution rewrites the label text itself, so after one Show the tokens are gone and
		/// later value changes have no effect until the template text is assigned again.
		/// </summary>
		public override void Show()
		{
			FormatTitleText();
			FormatMessageText();

			base.Show();
		}

		public override void Hide()
		{
			counter = null;

			base.Hide();
		}

		/// <summary>
		/// The key is written whether or not it was listed in the masks, so an unlisted key is
		/// added and still substituted. The result is true in every case.
		/// </summary>
		private static Boolean SetExistingValue(IDictionary<String, String> dictionary, String key, String value)
		{
			dictionary[key] = value;

			return true;
		}

		/// <summary>
		/// Each key is replaced everywhere in the template by its value, and unset masks become
		/// empty. Example: with "{n}" set to "5", "Win {n}" becomes "Win 5", and the capitalized
		/// title is "WIN 5".
		/// </summary>
		private static String FormatText(String template, IDictionary<String, String> dictionary)
		{
			var builder = new StringBuilder(template);

			foreach (var kvp in dictionary)
				builder.Replace(kvp.Key, kvp.Value);

			return builder.ToString();
		}

		private static IDictionary<String, String> CreateDictionary(String[] keys)
		{
			var dictionary = new Dictionary<String, String>(keys.Length);

			for (var i = 0; i < keys.Length; i++)
			{
				var key = keys[i];
				dictionary[key] = String.Empty;
			}

			return dictionary;
		}
	}
}
