/*
 * Closes the generic marker base over itself, giving a concrete component that can be added to
 * GameObjects.
 */
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
	[ExecuteInEditMode]
	public sealed class TutorialMarkerComponent : TutorialMarkerComponentGeneric<TutorialMarkerComponent>
    { }
}
