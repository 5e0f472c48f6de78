/*
 * A serializable pair of a target object and the active state that Switch applies to it; a missing
 * target is logged instead.
 */
using System;
using UnityEngine;

namespace SollaRix.UIControllers
{
    [Serializable]
    public sealed class ObjectSwitch
    {
        public GameObject Target;
        public bool State;

        public void Switch()
        {
            if (Target != null)
            {
                Target.SetActive(State);
            }
            else
            {
                Debug.LogError("Target is null");
            }
        }
    }
}
