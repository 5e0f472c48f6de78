/*
 * Drives a particle system's emission rate from an animation curve each frame. Restart saves the
 * current rate and starts looping the curve over TimeDuration. Update multiplies the curve value
 * by Amplification and by a fade factor. Fade counts that factor down from 1 to 0, and updates
 * stop when it runs out. Disable stops updates and restores the saved rate. Restart reads the
 * system that Awake resolves, so it must run after Awake.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CParameterAnimator : MonoBehaviour
{
	[SerializeField] private float _timeDuration = 1f;

	[SerializeField] private float _amplification = 1;

	[SerializeField] private float _fadeDuration = 1;

	public float TimeDuration
	{
		get { return _timeDuration; }
		set
		{
			if (value > 0)
			{
				_timeDuration = value;
			}
			else
			{
				_timeDuration = 1f;
				Debug.LogWarning("The time value must be grater then 0: setting default 1f");
			}
		}
	}

	public float Amplification
	{
		get { return _amplification; }
		set
		{
			if (value > 0)
			{
				_amplification = value;
			}
			else
			{
				_amplification = 1;
				Debug.LogWarning("The time value must be grater then 0: setting default 1f");
			}
		}
	}

	public float FadeDiration
	{
		get { return _fadeDuration; }
		set
		{
			if (value > 0)
			{
				_fadeDuration = value;
			}
			else
			{
				_fadeDuration = 1f;
				Debug.LogWarning("The time value must be grater then 0: setting default 1f");
			}
		}
	}

	public AnimationCurve ParameterCurve;
	public ParticleSystem SystemControling;

	private float _currenTime;

	private float _currentFadingTime;

	private bool _isEnabled;

	private bool _isFading;

	private ParticleSystem _system;

	private float _emmisionBackup;

	public void Restart()
	{
		_currenTime = 0f;
		// With the fade timer at the full fade duration the fade factor is 1, so nothing is
		// attenuated until Fade is called.
		_currentFadingTime = _fadeDuration;
		_isEnabled = true;
		_isFading = false;
		// The rate in effect now is the one Disable later restores.
		_emmisionBackup = _system.emissionRate;
	}

	public void Disable()
	{
		_isEnabled = false;
		_system.emissionRate = _emmisionBackup;
	}

	public void Fade()
	{
		_isFading = true;
		_currentFadingTime = _fadeDuration;
	}

	protected void Awake()
	{
		if (ParameterCurve == null)
		{
			ParameterCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		}

		// An assigned SystemControling takes precedence over the system on this object.
		_system = SystemControling;
		if (_system == null)
		{
			_system = GetComponent<ParticleSystem>();
			if (_system == null)
			{
				throw new Exception("GameObject must have one ParticleSystem");
			}
		}
	}

	protected void Update()
	{
		if (_isEnabled)
		{
			// Negative curve values are clamped to 0 before scaling. For example, a curve value of
			// 0.5, Amplification 2 and a fade timer of 0.5 out of a fade duration of 1 give 0.5 ×
			// 2 × 0.5 = 0.5.
			_system.emissionRate = Mathf.Clamp(ParameterCurve.Evaluate(_currenTime/_timeDuration), 0, float.MaxValue)*
				_amplification*(_currentFadingTime/_fadeDuration);

			_currenTime += Time.deltaTime;

			if (_isFading)
			{
				_currentFadingTime -= Time.deltaTime;
				// When the fade runs out, updates stop and the last rate set here stays in place;
				// only Disable restores the backup.
				if (_currentFadingTime < 0)
				{
					_isEnabled = false;
				}
			}
			// The phase resets to 0 rather than subtracting the overshoot, so the curve repeats
			// every TimeDuration seconds.
			if (_currenTime > _timeDuration)
			{
				_currenTime = 0.0f;
			}
		}
	}

}
