/*
 * Each non-null child goes through the same lifecycle as the gate: Initialize, Start, Update and
 * Stop are all passed on to every child. The gate's status is recomputed from the children after
 * Start and after each Update. Unlike CommandsGroup, it keeps updating children that are already
 * done. It also leaves the other children running when the first one finishes, until the gate's
 * own Stop stops them.
 */
using System.Collections.Generic;
using System.Linq;
using ITutorialCommand = SollaRix.Client.Tutorial._Ref.ITutorialCommand;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    /// <summary>
    /// OR gate: every child runs, and the gate is done once any one of them is done. An empty list
    /// counts as done, and so does a list of empty slots only.
    /// </summary>
    public sealed class LogicGateOrCommand : TutorialCommandBase, ITutorialCommandsCollection
    {
        [UnityEngine.SerializeField] [UnityEngine.HideInInspector]
        private List<TutorialCommandBase> _commands = new List<TutorialCommandBase>();

        public List<TutorialCommandBase> Commands { get { return _commands; } }

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            foreach (var command in _commands)
            {
                if (command != null)
                {
                    command.Initialize(links);
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            foreach (var command in _commands)
            {
                if (command != null) command.Start();
            }

            UpdateStatus();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            foreach (var command in _commands)
            {
                if (command != null) command.Update();
            }

            UpdateStatus();
        }

        protected override void OnStop()
        {
            base.OnStop();

            foreach (var command in _commands)
            {
                if (command != null) command.Stop();
            }
        }

        public override void ResetStatus()
        {
            base.ResetStatus();

            foreach (var tutorialCommandBase in _commands)
            {
                if (tutorialCommandBase != null)
                {
                    tutorialCommandBase.ResetStatus();
                }
            }
        }

        private void UpdateStatus()
        {
            // Examples: children [null, done, active] give Done because one child is done; [null,
            // null] give Done because All is true; [active, active] stay Active.
            Status = (_commands.All(c => c == null) || _commands.Any(c => c != null && c.IsDone)) ? TutorialCommandStatus.Done : TutorialCommandStatus.Active;
        }
    }
}
