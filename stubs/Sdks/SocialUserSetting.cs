// Stand-in helper shared by the sign-in stand-ins (Facebook, Google Play Games): not part of any vendor SDK.
using System;
using System.Collections.Generic;

/// <summary>
/// The one local user the sign-in stand-ins sign in, read from the environment:
/// SOLLARIX_SOCIAL_USER = "id:name" (or just "id"), SOLLARIX_SOCIAL_FRIENDS = "id:name,id:name,...".
/// Without SOLLARIX_SOCIAL_USER every sign-in fails.
/// </summary>
internal sealed class SocialUserSetting
{
    public const string UserVariable = "SOLLARIX_SOCIAL_USER";
    public const string FriendsVariable = "SOLLARIX_SOCIAL_FRIENDS";

    public string Id { get; private set; }
    public string Name { get; private set; }

    /// <summary>
    /// Null when no user is set.
    /// </summary>
    public static SocialUserSetting Local
    {
        get { return Parse(Environment.GetEnvironmentVariable(UserVariable)); }
    }

    public static List<SocialUserSetting> Friends
    {
        get
        {
            var friends = new List<SocialUserSetting>();
            string value = Environment.GetEnvironmentVariable(FriendsVariable);
            if (string.IsNullOrEmpty(value))
            {
                return friends;
            }

            foreach (string entry in value.Split(','))
            {
                var friend = Parse(entry);
                if (friend != null)
                {
                    friends.Add(friend);
                }
            }

            return friends;
        }
    }

    private static SocialUserSetting Parse(string entry)
    {
        if (entry == null || entry.Trim().Length == 0)
        {
            return null;
        }

        // The name may itself hold colons; only the first one separates it from the id.
        string[] parts = entry.Trim().Split(new[] { ':' }, 2);
        string id = parts[0].Trim();
        string name = parts.Length > 1 && parts[1].Trim().Length > 0 ? parts[1].Trim() : id;
        return new SocialUserSetting { Id = id, Name = name };
    }
}
