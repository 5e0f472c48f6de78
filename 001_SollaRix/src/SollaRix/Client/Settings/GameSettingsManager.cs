/*
 * Lazily created singleton that owns the fixed list of game settings. LoadSettings reads each one
 * from PlayerPrefs, which in turn pushes the value into its audio handler. Lookups by
 * GameSettingType return the first matching setting, optionally cast to a typed interface.
 */
using System;
using System.Linq;
using UnityEngine;

using SollaRix.Client.UI;

namespace SollaRix.Client.Settings
{
	public sealed class GameSettingsManager
	{
		private static GameSettingsManager _instance;
		public static GameSettingsManager Instance
		{
			get { return _instance ?? (_instance = new GameSettingsManager()); }
		}

		/// <summary>
		/// Each entry ties a PlayerPrefs key and a setting type to a MusicManager callback, so
		/// loading or changing a value switches sound or music directly.
		/// </summary>
		private readonly IGameSetting[] _settings = new IGameSetting[]
        {
            new BooleanPlayerPrefsValue()
                {
                    PlayerPrefsKey = "{156F5D5B-B477-4623-A096-36A4C5B941B3}",
                    Type = GameSettingType.SoundEnabled,
                    DefaultValue = true,
                    ValueChanged = MusicManager.SetSoundEnabled
                },

            new BooleanPlayerPrefsValue()
                {
                    PlayerPrefsKey = "{8CBAF235-ECED-447A-844F-9CB9F2CA12E3}",
                    Type = GameSettingType.MusicEnabled,
                    DefaultValue = true,
                    ValueChanged = MusicManager.SetMusicEnabled
                },
        };

		/// <summary>
		/// Call this before reading values. Until it runs, each boolean reports false instead of
		/// its default, and the audio callbacks have not fired.
		/// </summary>
		public void LoadSettings()
		{
			foreach (var setting in _settings)
			{
				if (setting != null)
				{
					setting.LoadValue();
				}
			}
		}

		public IGameSetting GetSetting(GameSettingType type)
		{
			// Null when no setting has that type.
			return _settings.FirstOrDefault(s => s.Type == type);
		}

		public IGameSetting<T> GetSetting<T>(GameSettingType type)
		{
			// Null on a type mismatch as well. For example,
			// GetSetting<int>(GameSettingType.SoundEnabled) returns null because that setting
			// implements only IGameSetting<Boolean>.
			return GetSetting(type) as IGameSetting<T>;
		}
	}
}
