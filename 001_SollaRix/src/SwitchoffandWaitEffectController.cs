/*
 * Trap visual effect with a three-value state. Enable sets Enabled, Disable sets Disabled, and
 * IsEnabled reports any state other than Disabled. Initialize, Destroy, Start and Update do
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using SollaRix.Client.Mechanics.TrapControllers;

public class SwitchoffandWaitEffectController : MonoBehaviour, ITrapVisualEffect
{
	private enum State
	{
		Disabled,
		Enabled,
		Fading,
	}

	private State _state;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// True in any state other than Disabled, which is also the default value of _state.
	/// </summary>
	public bool IsEnabled { get { return _state != State.Disabled; } }

	public void Initialize(TrapControllerBase controller)
	{
	}

	/// <summary>
	/// Yields once per frame until the state becomes Disabled; neither Enabled nor Fading does
	/// anything in the loop.
	/// </summary>
	private IEnumerator EffectProcessor()
	{
		while (_state != State.Disabled)
		{
			switch (_state)
			{
				case State.Enabled:
					break;
				case State.Fading:
					break;
			}
			yield return null;
		}
	}

	public void Enable(TrapControllerBase controller)
	{
		_state = State.Enabled;
	}

	public void Disable(TrapControllerBase controller)
	{
		_state = State.Disabled;
	}

	public void Destroy()
	{
		
	}
}
