/*
 * Groups child commands so they run as one command. On initialize it wraps the serialized child
 * list in a TutorialCommandsList and initializes that with the same links. Start, update and stop
 * forward to that list and copy its Status back after each call. ResetStatus resets this command
 * and every non-null child.
 */
using System.Collections.Generic;
using Assets.Scripts.Client.Tutorial.UI;
using UnityEngine;



namespace SollaRix.Client.Tutorial._Ref
{
    public class CompositeTutorialCommand : TutorialCommandBase, ITutorialCommandsCollection
    {
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField] private List<TutorialCommandBase> _commands = new List<TutorialCommandBase>();private ITutorialCommand _command;

        public List<TutorialCommandBase> Commands
        {
            get { return _commands; }
        }

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            _command = new TutorialCommandsList(_commands);
            _command.Initialize(links);
        }

        protected override void OnStart()
        {
            base.OnStart();

            _command.Start();
            Status = _command.Status;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            _command.Update();
            Status = _command.Status;
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Stopping before initialize leaves _command null, so the status is set to None
            // instead of being forwarded.
            if (_command == null)
            {
                Status = TutorialCommandStatus.None;
                return;
            }

            _command.Stop();
            Status = _command.Status;
        }

        public override void ResetStatus()
        {
            base.ResetStatus();

            // Children are reset straight from the serialized list rather than through _command,
            // so this also works before initialize.
            foreach (var command in _commands)
            {
                if (command != null)
                    command.ResetStatus();
            }
        }
    }
}
