/*
 * Runs a tutorial as a chain of commands. TutorialCommandsList is itself a command that starts its
 * non-null items one after another and finishes when the last one is done. TutorialStage pairs an
 * optional init command with a main command. TutorialCommandsRoot holds the stages and, from a
 * chosen stage onward, puts them into a single list that the caller drives through StartTutorial,
 * repeated Update calls and Stop. UniqueScriptableObject gives assets a serialized integer id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref
{
    [Serializable]
    public sealed class TutorialCommandsList : List<TutorialCommandBase>, ITutorialCommand
    {
        public TutorialCommandsList()
        {
        }

        public TutorialCommandsList(int capacity) : base(capacity)
        {
        }

        public TutorialCommandsList(IEnumerable<TutorialCommandBase> commands) : base(commands)
        {
        }

        private TutorialCommandStatus _status;
        private ITutorialCommand _currentCommand;
        private int _currentCommandIndex;

        bool ITutorialCommand.IsDone
        {
            get { return _status.IsDone(); }
        }

        TutorialCommandStatus ITutorialCommand.Status
        {
            get { return _status; }
        }

        void ITutorialCommand.Initialize(ITutorialCommandLinks links)
        {
            foreach (ITutorialCommand command in this)
                if (command != null)
                    command.Initialize(links);
        }

        /// <summary>
        /// The index starts at -1 so that GetNextCommand lands on the first non-null item. An empty
        /// or all-null list becomes Done at once and starts nothing.
        /// </summary>
        void ITutorialCommand.Start()
        {
            _currentCommandIndex = -1;
            _currentCommand = GetNextCommand();
            _status = _currentCommand != null ? TutorialCommandStatus.Active : TutorialCommandStatus.Done;
            if (_currentCommand != null)
                _currentCommand.Start();
        }

        void ITutorialCommand.Update()
        {
            if (_status.IsDone())
                return;

            // Only the current command is updated. The loop then moves past it, and any following
            // command that is already done right after its Start is stopped and skipped in the
            // same call. With [A, null, B], for example, finishing A stops A, skips the null and
            // starts B.
            _currentCommand.Update();

            while (_currentCommand.IsDone)
            {
                _currentCommand.Stop();

                _currentCommand = GetNextCommand();

                if (_currentCommand != null)
                    _currentCommand.Start();
                else
                {
                    // From here on _currentCommand is null, so a later Stop has nothing to stop.
                    _status = TutorialCommandStatus.Done;
                    return;
                }
            }
        }

        void ITutorialCommand.Stop()
        {
            if (_currentCommand != null)
                _currentCommand.Stop();

            // An unfinished list goes back to None on Stop, while a finished list keeps Done.
            if (!_status.IsDone())
                _status = TutorialCommandStatus.None;
        }

        /// <summary>
        /// Moves _currentCommandIndex past null entries. Once it passes the end it returns null,
        /// leaving the index at or beyond Count.
        /// </summary>
        private ITutorialCommand GetNextCommand()
        {
            while (true)
            {
                _currentCommandIndex++;
                if (_currentCommandIndex >= Count)
                    return null;

                var command = this[_currentCommandIndex];
                if (command == null)
                    continue;

                return command;
            }
        }
    }

    /// <summary>
    /// This item used to describe whole tutorial.
    /// </summary>
    public sealed class TutorialCommandsRoot : UniqueScriptableObject
	{
        [SerializeField, HideInInspector]
        private List<TutorialStage> _stages = new List<TutorialStage>();

        public List<TutorialStage> Stages
        {
            get { return _stages; }
        }

        private ITutorialCommand _command;

        public bool IsActive { get; private set; }

        public bool IsDone { get; private set; }

        public void StartTutorial(ITutorialCommandLinks links, int stageIndex = 0)
        {
            // Any index counts as out of range when the stage list is empty.
            if (stageIndex < 0 || stageIndex >= _stages.Count)
                throw new IndexOutOfRangeException("stageIndex");

            var stage = _stages[stageIndex];
            // Only the chosen stage gets StartStage, which makes it run its InitCommand before its
            // Command. Later stages that were never started fall back to their Command alone when
            // they are initialized.
            stage.StartStage();

            var tutorialCommandsList = new TutorialCommandsList();
            // With four stages and stageIndex 2, for example, the list holds stages 2 and 3 and
            // runs them in that order.
            for (int i = stageIndex; i < Stages.Count; i++)
                tutorialCommandsList.Add(Stages[i]);

            _command = tutorialCommandsList;
            _command.Initialize(links);
            _command.Start();

            IsActive = true;
            IsDone = false;
        }

        /// <summary>
        /// Must be called after StartTutorial, because _command is only assigned there.
        /// </summary>
        public void Update()
        {
            _command.Update();

            IsDone = _command.IsDone;
            IsActive = !IsDone;
        }

        public void Stop()
        {
            // Stops the running command but leaves IsActive and IsDone unchanged.
            _command.Stop();
        }

        public void ResetStatus()
        {
            // Clears both flags and every stage's status, but keeps the current _command.
            IsActive = false;
            IsDone = false;
            foreach (var stage in _stages)
                stage.ResetStatus();
        }
    }

	/// <summary>
	/// This item used to describe single tutorial stage. 
	/// </summary>
    public sealed class TutorialStage : TutorialCommandBase
	{
		[SerializeField]
		private TutorialCommandBase _command;
		public TutorialCommandBase InitCommand
		{
			get { return _initCommand; }
			set { _initCommand = value; }
		}

		[NonSerialized]
        private ITutorialCommand _currentCommand;
		[SerializeField]
        private TutorialCommandBase _initCommand;
		public TutorialCommandBase Command
		{
			get { return _command; }
			set { _command = value; }
		}

        public void StartStage()
        {
            // TutorialCommandsList skips nulls, so a stage without an InitCommand runs only its
            // Command.
            _currentCommand = new TutorialCommandsList
            {
                InitCommand, Command
            };
        }

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            // If StartStage was never called, the stage runs its main Command directly, with no
            // init command.
            if (_currentCommand == null)
                _currentCommand = _command;
            _currentCommand.Initialize(links);
        }

        protected override void OnStart()
		{
			base.OnStart ();
            _currentCommand.Start();		
			// Status is copied from the inner command after Start and after each Update, so the
			// stage reports Done as soon as its inner command does.
			Status = _currentCommand.Status;
		}

		protected override void OnUpdate()
		{
			base.OnUpdate ();

            _currentCommand.Update();
			Status = _currentCommand.Status;
		}

		protected override void OnStop()
		{
			base.OnStop ();

            if (_currentCommand == null)
                return;

			_currentCommand.Stop();
		}
		public override void ResetStatus ()
		{
			base.ResetStatus ();
			if(InitCommand != null)
				InitCommand.ResetStatus();
			if(Command != null)
				Command.ResetStatus();
		}
    }

    public abstract class UniqueScriptableObject : ScriptableObject
    {
        /// <summary>
        /// Serialized but hidden in the inspector; OnEnable treats 0 as unassigned and logs a
        /// warning.
        /// </summary>
        [SerializeField, HideInInspector]
        private int _id;

        public int Id
        {
            get { return _id; }
        }

        protected virtual void OnEnable()
        {
            if (_id == 0)
                Debug.LogWarningFormat(this, "{0} id is 0", name);
        }

        /// <summary>
        /// Returns the 32-bit hash code of a new Guid; it does not assign _id itself.
        /// </summary>
        public static int GenerateId()
        {
            return Guid.NewGuid().GetHashCode();
        }
    }
}
