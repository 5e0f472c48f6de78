// Stand-in for the Facebook SDK for Unity (FB): not the real SDK. Nothing goes to Facebook: the login signs in
// the one local user named by SOLLARIX_SOCIAL_USER (friends from SOLLARIX_SOCIAL_FRIENDS) and fails when none is
// set; FB.API answers the Graph requests the client makes from that user.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public static class FB
{
    private static readonly List<string> _grantedPermissions = new List<string>();
    private static SocialUserSetting _user;

    public static bool IsInitialized { get; private set; }

    public static bool IsLoggedIn
    {
        get { return _user != null; }
    }

    public static string UserId
    {
        get { return _user != null ? _user.Id : string.Empty; }
    }

    /// <summary>
    /// Made at login; empty while logged out.
    /// </summary>
    public static string AccessToken { get; private set; }

    public static void Init(InitDelegate onInitComplete)
    {
        IsInitialized = true;
        if (onInitComplete != null)
        {
            onInitComplete();
        }
    }

    public static void ActivateApp()
    {
        Debug.Log("[Facebook stand-in] ActivateApp");
    }

    /// <summary>
    /// Grants every permission in the comma-separated scope to the local user, or fails when none is set.
    /// </summary>
    public static void Login(string scope, FacebookDelegate callback)
    {
        var user = SocialUserSetting.Local;
        if (user == null)
        {
            Answer(callback, null, string.Format("No local user: set {0}", SocialUserSetting.UserVariable));
            return;
        }

        _user = user;
        AccessToken = Guid.NewGuid().ToString("N");
        _grantedPermissions.Clear();
        _grantedPermissions.AddRange((scope ?? string.Empty).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0));

        Answer(callback, Json.Serialize(new Dictionary<string, object>
        {
            { "is_logged_in", true },
            { "user_id", _user.Id },
            { "access_token", AccessToken },
        }), null);
    }

    public static void Logout()
    {
        _user = null;
        AccessToken = string.Empty;
        _grantedPermissions.Clear();
    }

    /// <summary>
    /// Answers GET /me (fields id, name, friends), GET /me/permissions and DELETE /me/permissions (revoking them
    /// ends the session); anything else is an error.
    /// </summary>
    public static void API(string query, HttpMethod method, FacebookDelegate callback)
    {
        if (!IsLoggedIn)
        {
            Answer(callback, null, "Not logged in");
            return;
        }

        string path = query ?? string.Empty;
        string fields = string.Empty;
        int queryStart = path.IndexOf('?');
        if (queryStart >= 0)
        {
            foreach (string parameter in path.Substring(queryStart + 1).Split('&'))
            {
                if (parameter.StartsWith("fields=", StringComparison.Ordinal))
                {
                    fields = parameter.Substring("fields=".Length);
                }
            }

            path = path.Substring(0, queryStart);
        }

        path = path.TrimEnd('/');

        if (path == "/me/permissions" && method == HttpMethod.GET)
        {
            var data = _grantedPermissions
                .Select(p => (object)new Dictionary<string, object> { { "permission", p }, { "status", "granted" } })
                .ToList();
            Answer(callback, Json.Serialize(new Dictionary<string, object> { { "data", data } }), null);
        }
        else if (path == "/me/permissions" && method == HttpMethod.DELETE)
        {
            Logout();
            Answer(callback, Json.Serialize(new Dictionary<string, object> { { "success", true } }), null);
        }
        else if (path == "/me" && method == HttpMethod.GET)
        {
            Answer(callback, Json.Serialize(GetMe(fields)), null);
        }
        else
        {
            Answer(callback, null, string.Format("The stand-in does not answer {0} {1}", method, query));
        }
    }

    private static Dictionary<string, object> GetMe(string fields)
    {
        var me = new Dictionary<string, object> { { "id", _user.Id }, { "name", _user.Name } };

        // Top-level field names only: "friends.fields(name,id)" asks for the friends edge with id and name.
        if (fields.Length > 0 && !TopLevelFields(fields).Any(f => f == "friends" || f.StartsWith("friends.", StringComparison.Ordinal)))
        {
            return me;
        }

        var friends = SocialUserSetting.Friends
            .Select(f => (object)new Dictionary<string, object> { { "id", f.Id }, { "name", f.Name } })
            .ToList();
        me["friends"] = new Dictionary<string, object> { { "data", friends } };
        return me;
    }

    private static IEnumerable<string> TopLevelFields(string fields)
    {
        int depth = 0;
        int start = 0;
        for (int i = 0; i <= fields.Length; i++)
        {
            if (i == fields.Length || (fields[i] == ',' && depth == 0))
            {
                yield return fields.Substring(start, i - start).Trim();
                start = i + 1;
            }
            else if (fields[i] == '(')
            {
                depth++;
            }
            else if (fields[i] == ')')
            {
                depth--;
            }
        }
    }

    private static void Answer(FacebookDelegate callback, string text, string error)
    {
        if (error != null)
        {
            Debug.Log("[Facebook stand-in] " + error);
        }

        if (callback != null)
        {
            callback(new FBResult(text, error));
        }
    }
}
