/*
 * Exposes shared policy objects under common names: Default, IgnoreInput and RaidStart reuse
 * existing singletons, while InvertInput is one instance built here that wraps Default.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

using SollaRix.Client.Mechanics.Raid.CommandsHandling;



using SollaRix.Client.Extensions;
namespace SollaRix.Client.Character.InputHandling {
	public static class InputHandlingPolicy {

		public static readonly IInputHandlingPolicy Default		= DefaultInputHandlingPolicy.Instance;

		/// <summary>
		/// Static fields initialize in text order, so Default is already set when this
		/// parameterless constructor reads InputHandlingPolicy.Default; placed above Default, it
		/// would see null and throw ArgumentNullException.
		/// </summary>
		public static readonly IInputHandlingPolicy InvertInput	= new InvertInputHandlingPolicy();

		public static readonly IInputHandlingPolicy IgnoreInput	= IgnoreInputHanglingPolicy.Instance;

		public static readonly IInputHandlingPolicy RaidStart 	= RaidLaunchInputHandlingPolicy.Instance;

	}

}
