/*
 * Declares an empty MonoBehaviour, so attaching it adds no fields or callbacks.
 */
using UnityEngine;
using SollaRix;
using SollaRix.Services;
using SollaRix.Client.Mechanics.TrapControllers;

namespace Assets.Scripts.DebugTools
{
	public class DebugInfoVisualizer : MonoBehaviour
	{
		
	}
}
