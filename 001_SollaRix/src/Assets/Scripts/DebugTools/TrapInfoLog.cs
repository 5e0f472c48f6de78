/*
 * Holds a static generic Log method that accepts any IContainer; its body does nothing.
 */
using UnityEngine;
using SollaRix.Services.Interfaces;

namespace Assets.Scripts.DebugTools
{
	public static class TrapInfoLog
	{
		public static void Log<T>(T trapContainer) where T : IContainer
		{
		}
	}
}
