/*
 * Base ScriptableObject for tutorial triggers whose members are all virtual no-ops, so subclasses
 * override Initialize to subscribe to their condition, ConditionMet to report it and Dispose to
 * undo it.
 */
using System;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Tutorial._Ref;
using UnityEngine;

namespace Assets.Scripts.Client.Tutorial.Triggers
{
    public class TutorialTrigger : ScriptableObject, ITutorialTrigger
    {
        public virtual event Action<ITutorialTrigger, TutorialCommandsRoot> ConditionMet;

        public virtual bool RestartsTutorial
        {
            get { return false; }
        }

        public virtual void Initialize(ITutorialCommandLinks links)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
