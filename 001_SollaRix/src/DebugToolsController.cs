/*
 * Keeps a single persistent instance: the first one to wake survives scene loads and is published
 * as Instance, while later copies destroy their GameObject.
 */
using UnityEngine;

public class DebugToolsController : MonoBehaviour
{
	public static DebugToolsController Instance { get; private set; }

	private void Awake()
	{
		if (Instance != null)
		{
			Object.Destroy(gameObject);
		}
		else
		{
			Object.DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
