/*
 * Declares an empty sealed Unity component with no fields or behaviour.
 */
using UnityEngine;

namespace Assets.Scripts.UIScreens.Raid
{
	public sealed class RaidInfoController : MonoBehaviour
	{

	}
}
