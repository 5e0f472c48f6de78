/*
 * Runs all of its child commands side by side and finishes once every non-null child is done. The
 * links from Initialize go to each child. Start starts every child, and Update advances only the
 * children still running, recomputing the group's status each time. Stop and ResetStatus are
 * passed on to every child.
 */
using System.Collections.Generic;
using UnityEngine;
using ITutorialCommand = SollaRix.Client.Tutorial._Ref.ITutorialCommand;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class CommandsGroup : TutorialCommandBase, ITutorialCommandsCollection
    {
        [SerializeField] [HideInInspector]
        private List<TutorialCommandBase> _commands = new List<TutorialCommandBase>();

        public List<TutorialCommandBase> Commands { get { return _commands; } }

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            // Null slots are skipped here, as they are in Start, Update and Stop.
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

            // Starts true, so an empty list, or one holding only null slots, makes the group Done
            // at once.
            var allDone = true;

            foreach (var command in _commands)
            {
                if (command == null)
                    continue;

                // A child that finishes inside its own Start already counts as done here, so a
                // group made only of such children is Done without any update.
                command.Start();
                if (!command.IsDone)
                {
                    allDone = false;
                }
            }

            Status = allDone
                ? TutorialCommandStatus.Done
                : TutorialCommandStatus.Active;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            var allDone = true;

            foreach (var command in _commands)
            {
                // Finished children are skipped and leave allDone true, so the group turns Done on
                // the update in which its last running child finishes.
                if (command == null || command.IsDone)
                    continue;

                command.Update();
                if (!command.IsDone)
                {
                    allDone = false;
                }
            }

            Status = allDone
                ? TutorialCommandStatus.Done
                : TutorialCommandStatus.Active;
        }

        protected override void OnStop()
        {
            base.OnStop();

            foreach (var command in _commands)
            {
                if (command != null)
                {
                    command.Stop();
                }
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
    }
}
