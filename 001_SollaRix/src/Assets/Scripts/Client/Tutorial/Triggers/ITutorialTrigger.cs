/*
 * Tutorial trigger set up with command links; it raises ConditionMet with itself and a
 * TutorialCommandsRoot, and says whether it restarts the tutorial.
 */
using System;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Tutorial._Ref;

namespace Assets.Scripts.Client.Tutorial.Triggers
{
    public interface ITutorialTrigger
    {
        event Action<ITutorialTrigger, TutorialCommandsRoot> ConditionMet;

        void Initialize(ITutorialCommandLinks links);
        bool RestartsTutorial { get; }

        void Dispose();
    }
}
