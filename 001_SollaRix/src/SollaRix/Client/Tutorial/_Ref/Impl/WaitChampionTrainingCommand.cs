/*
 * Polls the taverns manager every update and finishes once the configured champion type appears
 * among the prepared champion types. Until then the command stays Active, and it subscribes to no
 * events, so stopping it needs no cleanup.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using System;
    using System.Linq;

    using SollaRix.Client.Mechanics.Buildings.Taverns;
    using SollaRix.Client.Network.Scenarios;

    using UnityEngine;

    public sealed class WaitChampionTrainingCommand : TutorialCommandBase
    {
        [SerializeField]
        private string _championType;

        private TavernsManager _tavernsManager;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _tavernsManager = links.TavernsManager;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            string[] s = _tavernsManager.GetPreparedChampionTypes();
            string type = _championType;
            // The comparison ignores case, so a configured value such as "archer" matches a
            // prepared type "Archer".
            Status = s.Any(t => t.Equals(type, StringComparison.OrdinalIgnoreCase))
                         ? TutorialCommandStatus.Done
                         : TutorialCommandStatus.Active;
        }
    }
}
