/*
 * Forwards every Unity log message, with its stack trace, to Helpshift's log at a matching level.
 * The singleton subscribes to Application.logMessageReceived in Awake, after base.Awake, and
 * unsubscribes in OnDestroy.
 */
using System;
using System.Text;
using Helpshift;
using SollaRix;
using UnityEngine;

namespace SollaRix.DebugTools
{
	public sealed class HelpshiftLogCollectorComponent : MonoSingleton<HelpshiftLogCollectorComponent>
	{
		protected override void Awake()
		{
			base.Awake();
			Application.logMessageReceived += LogCallbackManagerOnLog;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Application.logMessageReceived -= LogCallbackManagerOnLog;
		}

		private static void LogCallbackManagerOnLog(string message, string stackTrace, LogType logType)
		{
			// Puts the message and the stack trace on separate lines of one string.
			string source = new StringBuilder().AppendLine(message).AppendLine(stackTrace).ToString();
			switch (logType)
			{
				case LogType.Log:
					HelpshiftLog.d("unty console", source);
					break;
				case LogType.Warning:
					HelpshiftLog.w("unty console", source);
					break;
				// Exceptions and errors both go to the error level.
				case LogType.Exception:
				case LogType.Error:
					HelpshiftLog.e("unty console", source);
					break;
				// Asserts are sent at info level, and any other type at verbose level.
				case LogType.Assert:
					HelpshiftLog.i("unty console", source);
					break;
				default:
					HelpshiftLog.v("unty console", source);
					break;
			}
		}
	}
}
