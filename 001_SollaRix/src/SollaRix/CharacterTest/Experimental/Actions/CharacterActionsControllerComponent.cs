/*
 * Builds the character's animation actions once in Awake, each bound to one Animator and driven by
 * configurable trigger and parameter names. Other components, such as the keyboard input
 * controller, call the exposed IAction properties to play animations without touching the Animator
 * directly. Turning combines the shared turn trigger with a signed float parameter.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental.Actions
{
    public sealed class CharacterActionsControllerComponent : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// Optional in the inspector; Awake falls back to an Animator on the same GameObject.
        /// </summary>
        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private string _triggerNameIdle = "StartIdleTrigger";

        [SerializeField]
        private string _triggerNameRun = "StartRunTrigger";

        [SerializeField]
        private string _triggerNameTurn = "StartTurnTrigger";

        /// <summary>
        /// Float parameter that TurnLeft sets to -1 and TurnRight sets to +1 alongside the shared
        /// turn trigger.
        /// </summary>
        [SerializeField]
        private string _floatNameTurn = string.Empty;

        [SerializeField]
        private string _triggerNameWallHit = "WallHitTrigger";

        [SerializeField]
        private string _triggerNameJump = "StartJumpTrigger";

        [SerializeField]
        private string _triggerNameThumble = "StartThumbleTrigger";

        [SerializeField]
        private string _triggerNameReturn = "StartReturnTrigger";

        [SerializeField]
        private string _triggerOverallHit = "OveralHitTrigger";

        [SerializeField]
        private string _triggerElectroshockHit = "ElectroshockHitTrigger";

        #endregion Fields

        #region Properties

        /// <summary>
        /// All action properties are assigned only in Awake; before it runs, or if no Animator is
        /// found, they stay null.
        /// </summary>
        public IAction Idle { get; private set; }

        public IAction Run { get; private set; }

        public IAction Jump { get; private set; }

        public IAction Thumble { get; private set; }

        public IAction TurnLeft { get; private set; }

        public IAction TurnRight { get; private set; }

        public IAction Return { get; private set; }

        public IAction WallHit { get; private set; }

        public IAction OverallHit { get; private set; }

        public IAction ElectroshockHit { get; private set; }

        #endregion Properties

        #region Unity Messages

        // Use this for initialization
        private void Awake()
        {
            if (_animator == null)
            {
                _animator = GetComponent<Animator>();
                if (_animator == null)
                {
                    Debug.LogError("Animator reference missing!", this);
                    // Returning here leaves every action property null, so callers must not
                    // execute them once this error was logged.
                    return;
                }
            }

            // Each action instance caches its own parameter hash on first use, and the animator is
            // bound now, so replacing _animator after Awake does not affect these actions.
            Idle = new SetTriggerAnimatorAction(_triggerNameIdle).WrapArgs(_animator);
            Run = new SetTriggerAnimatorAction(_triggerNameRun).WrapArgs(_animator);
            Jump = new SetTriggerAnimatorAction(_triggerNameJump).WrapArgs(_animator);
            Thumble = new SetTriggerAnimatorAction(_triggerNameThumble).WrapArgs(_animator);
            // The composite runs the turn trigger first and then sets the direction float to -1;
            // both calls happen in the same frame.
            TurnLeft = new CompositeAction
                           {
                               new SetTriggerAnimatorAction(_triggerNameTurn).WrapArgs(_animator), 
                               new SetFloatAnimatorAction(_floatNameTurn, -1f).WrapArgs(_animator)
                           };
            TurnRight = new CompositeAction
                            {
                                new SetTriggerAnimatorAction(_triggerNameTurn).WrapArgs(_animator), 
                                new SetFloatAnimatorAction(_floatNameTurn, 1f).WrapArgs(_animator)
                            };
            WallHit = new SetTriggerAnimatorAction(_triggerNameWallHit).WrapArgs(_animator);
            Return = new SetTriggerAnimatorAction(_triggerNameReturn).WrapArgs(_animator);
            OverallHit = new SetTriggerAnimatorAction(_triggerOverallHit).WrapArgs(_animator);
            ElectroshockHit = new SetTriggerAnimatorAction(_triggerElectroshockHit).WrapArgs(_animator);
        }

        #endregion Unity Messages
    }
}
