/*
 * Runs a nested list of tutorial commands only when a serialized condition allows it.
 * Initialization passes the links to the condition and to every child. OnStart reads the condition
 * once: if the list is to be skipped, the command is Done at once. Otherwise the children are
 * wrapped in a TutorialCommandsList that each update advances, and its status is copied onto this
 * command. ResetStatus clears this command, the condition and each child, so the branch can be
 * checked again.
 */
using System.Collections.Generic;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Tutorial._Ref;
using UnityEngine;
using ITutorialCommand = SollaRix.Client.Tutorial._Ref.ITutorialCommand;

namespace Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions
{
    public class TutorialConditionalCommand : TutorialCommandBase, ITutorialCommandsCollection
    {
        [SerializeField] private TutorialConditionBase _condition;
        [SerializeField] private bool _invertedExecution;
        [SerializeField] [HideInInspector]
        private List<TutorialCommandBase> _commands = new List<TutorialCommandBase>();

        private ITutorialCommand _currentCommand;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            if (_condition == null)
            {
                Debug.LogError("Condition is null");
                return;
            }

            ITutorialCommand condition = _condition;
            condition.Initialize(links);

            foreach (var command in _commands)
                command.Initialize(links);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // With _invertedExecution false, the children run only when the condition is
            // incomplete; with it true, they run only when the condition is complete.
            if (_condition.IsComplete == !_invertedExecution)
            {
                Status = TutorialCommandStatus.Done;
                return;
            }

            _currentCommand = new TutorialCommandsList((IEnumerable<TutorialCommandBase>)_commands);
            _currentCommand.Start();
        }

        protected override void OnUpdate()
        {
            // Also covers a skipped branch, where _currentCommand stays null and the null check
            // below would otherwise log an error on every update.
            if (Status.IsDone()) return;

            base.OnUpdate();

            if (_currentCommand == null)
            {
                Debug.LogError("CurrentCommand is null", this);
                return;
            }

            _currentCommand.Update();
            Status = _currentCommand.Status;
        }

        public override void ResetStatus()
        {
            base.ResetStatus();

            Status = TutorialCommandStatus.None;

            _condition.ResetStatus();

            foreach (var command in _commands)
                command.ResetStatus();
        }

        public List<TutorialCommandBase> Commands { get { return _commands; } }

        public TutorialConditionBase Condition { get { return _condition; } set { _condition = value; } }
    }
}
