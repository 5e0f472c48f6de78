// Stand-in for the GCM push notification plugin for Unity (GCM): not the real plugin. No push service is reached:
// registering makes a token on the spot and hands it to the registered callback.
using System;
using System.Linq;
using UnityEngine;

public static class GCM
{
    private static Action<string> _registeredCallback;
    private static Action<string> _unregisteredCallback;
    private static Action<string> _errorCallback;
    private static string _registrationId = string.Empty;

    public static void Initialize()
    {
        Debug.Log("[GCM stand-in] Initialize");
    }

    public static void SetRegisteredCallback(Action<string> callback)
    {
        _registeredCallback = callback;
    }

    public static void SetUnregisteredCallback(Action<string> callback)
    {
        _unregisteredCallback = callback;
    }

    public static void SetErrorCallback(Action<string> callback)
    {
        _errorCallback = callback;
    }

    public static void Register(params string[] senderIds)
    {
        if (senderIds == null || senderIds.Length == 0 || senderIds.Any(string.IsNullOrEmpty))
        {
            if (_errorCallback != null)
            {
                _errorCallback("No sender id");
            }
            return;
        }

        _registrationId = "stand-in-" + Guid.NewGuid().ToString("N");
        Debug.Log(string.Format("[GCM stand-in] registered for {0}: {1}", string.Join(",", senderIds), _registrationId));

        var callback = _registeredCallback;
        if (callback != null)
        {
            callback(_registrationId);
        }
    }

    public static string GetRegistrationId()
    {
        return _registrationId;
    }
}
