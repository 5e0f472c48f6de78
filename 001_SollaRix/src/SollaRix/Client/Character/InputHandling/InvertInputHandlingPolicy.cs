/*
 * A decorator policy that mirrors swipes before handing them to a wrapped policy: up and down
 * trade places, as do left and right. Tap, ult and stand gestures pass through unchanged. The
 * debugging halt goes straight to CharacterManager instead of the wrapped policy.
 */
using System;

using SollaRix.Client.Mechanics.Raid.CommandsHandling;



using SollaRix.Client.Extensions;
namespace SollaRix.Client.Character.InputHandling {

	public sealed class InvertInputHandlingPolicy : IInputHandlingPolicy {

		private readonly IInputHandlingPolicy _policy;

		public InvertInputHandlingPolicy() : this(InputHandlingPolicy.Default) { }

		/// <summary>
		/// A null inner policy is rejected here, so the forwarding methods below can call _policy
		/// without checks.
		/// </summary>
		public InvertInputHandlingPolicy(IInputHandlingPolicy policy) {
			if(policy == null) { throw new ArgumentNullException("policy"); }

			this._policy = policy;
		}

		/// <summary>
		/// For example, a swipe up reaches the wrapped policy as OnSwipeDown, and a swipe down as
		/// OnSwipeUp.
		/// </summary>
		public void OnSwipeUp(RaidCommandsMarshall marshall) { _policy.OnSwipeDown(marshall); }

		public void OnSwipeDown(RaidCommandsMarshall marshall) { _policy.OnSwipeUp(marshall); }

		public void OnSwipeLeft(RaidCommandsMarshall marshall) { _policy.OnSwipeRight(marshall); }
		
		public void OnSwipeRight(RaidCommandsMarshall marshall) { _policy.OnSwipeLeft(marshall); }
		
		public void OnSingleTap(RaidCommandsMarshall marshall) { _policy.OnSingleTap(marshall); }

		public void OnActivateUlt(RaidCommandsMarshall marshall) { _policy.OnActivateUlt(marshall); }
		
		public void OnStandDown(RaidCommandsMarshall marshall) { _policy.OnStandDown(marshall); }
		
		public void OnStandUp(RaidCommandsMarshall marshall) { _policy.OnStandUp(marshall); }
		
		public void OnDebuggingHalt(RaidCommandsMarshall marshall) { CharacterManager.Instance.DebuggingHalt(); }

		public override string ToString() { return "InvertInput"; }

	}

}
