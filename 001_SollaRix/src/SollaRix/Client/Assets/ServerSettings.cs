/*
 * Serializable per-server entry for Unity assets: a display name, a list of scripting define
 * symbols and a base URL string.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Assets
{
    [Serializable]
    public sealed class ServerSettings
    {
        [SerializeField]
        public string Name;

        [SerializeField]
        public string[] ScriptingDefineSymbols;

        [SerializeField]
        [Tooltip("На этот УРЛ будет отправлен запрос получения данных соединения для авторизации")]
        public string ConnectionDetailsRequestUrlBase;
    }
}
