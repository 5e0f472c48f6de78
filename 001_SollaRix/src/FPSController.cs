/*
 * When SetTargetFPS is on, Awake sets the application's target frame rate to TargetFPSMax.
 */
using UnityEngine;

public sealed class FPSController : MonoBehaviour
{
	[SerializeField] private bool SetTargetFPS;

	[Range(0, 100), SerializeField] private float StepThreshold;

	[SerializeField] private int TargetFPSMin = 15;

	[SerializeField] private int TargetFPSMax = 60;

	[SerializeField] private float UpdateInterval = 0.5f;

	/// <summary>
	/// Reads and writes Application.targetFrameRate directly, rounding to the nearest int on write,
	/// so it also reflects values set elsewhere.
	/// </summary>
	private float TargetFps
	{
		get { return Application.targetFrameRate; }
		set { Application.targetFrameRate = Mathf.RoundToInt(value); }
	}

	[SerializeField] private Rect rect = new Rect(0, 0, 260, 28);

	private enum EVSync
	{
		DoNotSync = 0,
		EveryVBlanc = 1,
		EverySecondVBlanc = 2,
	}

	private void Awake()
	{
		if (SetTargetFPS)
		{
			TargetFps = TargetFPSMax;
		}
	}
}
