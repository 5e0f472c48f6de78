/*
 * A social network user profile with an id, a name and an icon texture. LoadIcon loads the icon,
 * and IconLoaded reports the profile together with a boolean result.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.SocialNetworks
{
	/// <summary>
	/// Информация о профиле пользователя соц.сети.
	/// </summary>
	public interface ISocialNetworkUserProfile
	{
		#region Events

		event Action<ISocialNetworkUserProfile, Boolean> IconLoaded;

		#endregion

		#region Properties

		String Id { get; }
		String Username { get; }
		Texture2D Icon { get; }

		#endregion

		#region Control

		void LoadIcon();

		#endregion
	}
}
