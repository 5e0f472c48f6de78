/*
 * Maps keyboard keys to the character's animation actions for testing. Awake resolves the
 * CharacterActionsControllerComponent and builds a fixed table of key-to-action commands. Each
 * frame, Update checks every command's key and, on a press, hands the controller to that command,
 * which calls the matching action property.
 */
using System;
using System.Collections.Generic;
using SollaRix.CharacterTest.Experimental.Actions;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental
{
    public sealed class KeyboardCharacterInputControllerComponent : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// Built once in Awake as a fixed-size array; through Commands, replacing entries by index
        /// works, but Add or Remove throw NotSupportedException.
        /// </summary>
        private IList<RelayInputCommand> _commands;

        [SerializeField]
        private KeyCode _idleKey = KeyCode.Space;

        [SerializeField]
        private KeyCode _runKey = KeyCode.R;

        [SerializeField]
        private KeyCode _jumpKey = KeyCode.W;

        [SerializeField]
        private KeyCode _thumbleKey = KeyCode.S;

        [SerializeField]
        private KeyCode _turnLeftKey = KeyCode.A;

        [SerializeField]
        private KeyCode _returnHitKey = KeyCode.Return;

        [SerializeField]
        private KeyCode _turnRightKey = KeyCode.D;

        [SerializeField]
        private KeyCode _wallHitKey = KeyCode.Q;

        [SerializeField]
        private KeyCode _overallHitKey = KeyCode.F;

        [SerializeField]
        private KeyCode _electroshockHitKey = KeyCode.E;

        #endregion Fields

        #region Properties

        public IList<RelayInputCommand> Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// Optional in the inspector; Awake falls back to a component on the same GameObject.
        /// </summary>
        [SerializeField]
        private CharacterActionsControllerComponent _controller;

        #endregion Properties

        #region Unity Messages

        // Use this for initialization
        private void Awake()
        {
            if(_controller == null)
            {
                _controller = GetComponent<CharacterActionsControllerComponent>();
                if (_controller == null)
                {
                    // Unlike the actions controller, Awake continues and still builds the table;
                    // Update then skips all input while the controller is null.
                    Debug.LogError("Controller reference missing!", this);
                }
            }

            // Key codes are copied into the commands now, so changing the key fields after Awake
            // has no effect. The delegates take the controller as an argument instead of capturing
            // it, so each press uses the reference held at that moment.
            _commands = new[]
                            {
                                new RelayInputCommand(_idleKey, c => c.Idle.Execute()),
                                new RelayInputCommand(_runKey, c => c.Run.Execute()),
                                new RelayInputCommand(_turnLeftKey, c => c.TurnLeft.Execute()),
                                new RelayInputCommand(_turnRightKey, c => c.TurnRight.Execute()),
                                new RelayInputCommand(_jumpKey, c => c.Jump.Execute()),
                                new RelayInputCommand(_thumbleKey, c => c.Thumble.Execute()),
                                new RelayInputCommand(_wallHitKey, c => c.WallHit.Execute()),
                                new RelayInputCommand(_overallHitKey, c => c.OverallHit.Execute()),
                                new RelayInputCommand(_electroshockHitKey, c => c.ElectroshockHit.Execute()),
                                new RelayInputCommand(_returnHitKey, c => c.Return.Execute()),
                            };
        }

        // Update is called once per frame
        private void Update()
        {
            if (_controller == null)
            {
                return;
            }

            // Every command is checked each frame, so several keys pressed in the same frame fire
            // in table order, and a key bound twice fires both commands.
            foreach (var command in _commands)
            {
                // GetKeyDown is true only in the frame the key goes down, so holding a key fires
                // its action once.
                if(Input.GetKeyDown(command.KeyCode))
                {
                    command.Update(_controller);
                }
            }
        }

        #endregion Unity Messages

        #region Nested Classes

        /// <summary>
        /// Pairs one key with the delegate run when that key is pressed; the key is fixed at
        /// construction.
        /// </summary>
        public sealed class RelayInputCommand
        {
            #region Fields

            private readonly Action<CharacterActionsControllerComponent> _update;

            #endregion Fields

            #region Constructors and Destructors

            public RelayInputCommand(KeyCode keyCode, Action<CharacterActionsControllerComponent> update)
            {
                _update = update;
                KeyCode = keyCode;
            }

            #endregion Constructors and Destructors

            #region Properties

            public KeyCode KeyCode { get; private set; }

            #endregion Properties

            #region Public Methods

            public void Update(CharacterActionsControllerComponent character)
            {
                _update.SafeInvoke(character);
            }

            #endregion Public Methods
        }

        #endregion Nested Classes
    }
}
