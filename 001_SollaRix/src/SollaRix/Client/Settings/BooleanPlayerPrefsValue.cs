/*
 * A boolean game setting stored in PlayerPrefs as the integer 1 or 0. It is loaded on request and
 * reports every load or change through ValueChanged.
 */
using SollaRix.Client.Extensions;
using UnityEngine;
using System;

namespace SollaRix.Client.Settings
{
	public sealed class BooleanPlayerPrefsValue : IGameSetting<Boolean>, IGameSetting
	{
		private Boolean _value;

		public Action<Boolean> ValueChanged { get; set; }

		public GameSettingType Type { get; set; }

		public String PlayerPrefsKey { get; set; }

		public Boolean DefaultValue { get; set; }

		void IGameSetting.LoadValue()
		{
			// Any positive stored integer reads as true, while zero or a negative value reads as
			// false. A missing key falls back to DefaultValue. Until this runs, _value is false
			// whatever DefaultValue is.
			_value = PlayerPrefs.HasKey(PlayerPrefsKey)
						 ? PlayerPrefs.GetInt(PlayerPrefsKey) > 0
						 : DefaultValue;

			// Notifying after a load lets listeners apply the initial value, not only later
			// changes.
			ValueChanged.SafeInvoke(_value);
		}

		GameSettingType IGameSetting.Type
		{
			get { return Type; }
		}

		#region Implementation of IGameSetting<Boolean>

		/// <summary>
		/// Reachable only through IGameSetting&lt;Boolean&gt;. Each set writes to PlayerPrefs
		/// immediately and then notifies listeners.
		/// </summary>
		Boolean IGameSetting<Boolean>.Value
		{
			get { return _value; }
			set
			{
				_value = value;
				PlayerPrefs.SetInt(PlayerPrefsKey, _value ? 1 : 0);
				ValueChanged.SafeInvoke(_value);
			}
		}

		#endregion
	}
}
