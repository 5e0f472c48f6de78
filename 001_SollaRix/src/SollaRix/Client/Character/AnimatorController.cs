/*
 * Drives a character's Animator by grouping its states into layers, each holding pairs of a state
 * and the action that starts it. SetState finds the one layer that owns the requested state, makes
 * it the only enabled layer, starts or stops the step sound, and then lets that layer run the
 * action, which sets Animator triggers and bools and toggles the unit's footprint and stun
 * effects. Layers remember their last state, so repeating a request does not fire its trigger
 * again, and disabling a layer returns it to its Zero state. OnEnable builds the layers and must
 * run before SetState, State or IsComplete.
 */
using UnityEngine;
using System;
using SollaRix.Client.UI;

namespace SollaRix.Client.Character
{
    /// <summary>
    /// A mutable struct: its current state changes only when it is reached through the array
    /// element, as SetState does with _layers[i]; working on a copy would lose the change.
    /// </summary>
    internal struct AnimationLayer
    {
        /// <summary>
        /// Layer index
        /// </summary>
        internal readonly int Index;

        /// <summary>
        /// Array with states and mothods which start their animations
        /// </summary>
        internal readonly Transition[] ContainingStates;

        /// <summary>
        /// Class for working with animations
        /// </summary>
        private readonly AnimatorController _animatorController;

        /// <summary>
        /// layer short name
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Hash of anim state name with '.Zero state'
        /// </summary>
        private readonly int _hashZeroState;

        /// <summary>
        /// Hash of anim state name with '.Last state'
        /// </summary>
        private readonly int _hashLastState;

        /// <summary>
        /// Index into ContainingStates of the last transferred state, or -1 after construction or
        /// disabling, which Current reports as States.Zero.
        /// </summary>
        private int _currentState;

        /// <summary>
        /// It groups all animation that will play on the same bodipart
        /// </summary>
        /// <param name="controler">Reference to anim controler</param>
        /// <param name="index">Layer index</param>
        /// <param name="name">Layer full name</param>
        /// <param name="containing">Array with all containing states</param>
        internal AnimationLayer(AnimatorController controler, int index, string name, Transition[] containing)
        {
            Index = index;
            // Keeps only the first word, so "Jump Layer" gives "Jump" and the hashes below are
            // those of "Jump Layer.Zero" and "Jump Layer.Last"; IsHolding and IsComplete match
            // only Animator states with exactly those full names.
            _name = name.Split(' ')[0];

            _animatorController = controler;
            ContainingStates = containing;

            _hashZeroState = Animator.StringToHash(_name + " Layer.Zero");
            _hashLastState = Animator.StringToHash(_name + " Layer.Last");

            _currentState = -1;
        }

        /// <summary>
        /// Layer full name. LayerTest name -> Layer Test
        /// </summary>
        internal string Name { get { return "Layer " + _name; } }

        /// <summary>
        /// Is layer holds (or zero state)
        /// </summary>
        internal bool IsHolding { get { return _animatorController.Animator.GetCurrentAnimatorStateInfo(Index).nameHash == _hashZeroState; } }

        /// <summary>
        /// Is layer complete (or last state)
        /// </summary>
        internal bool IsComplete { get { return _animatorController.Animator.GetCurrentAnimatorStateInfo(Index).nameHash == _hashLastState; } }

        /// <summary>
        /// Is layer is holding or Animator layer weigh greater than zero
        /// </summary>
        internal bool IsEnabled { get { return Index == 0 ? (_animatorController.Animator.GetCurrentAnimatorStateInfo(Index).nameHash == _hashZeroState) : (_animatorController.Animator.GetLayerWeight(Index) > 0); } }

        /// <summary>
        /// Current state or 'States.Zero' state
        /// </summary>
        internal AnimatorController.States Current { get { return _currentState == -1 ? 0 : ContainingStates[_currentState].State; } }

        /// <summary>
        /// Is layer has specified state
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        internal bool HaveState(AnimatorController.States state)
        {
            return Array.FindIndex(ContainingStates, inspected => inspected.State == state) != -1;
        }

        /// <summary>
        /// Enables of disables 'play' mode
        /// </summary>
        /// <param name="isEnable">Enable/Disable switcher</param>
        internal void Enable(bool isEnable)
        {
            // Layer 0 keeps its Animator weight; every other layer is shown or hidden by setting
            // its weight to 1 or 0.
            if (Index != 0)
            {
                _animatorController.Animator.SetLayerWeight(Index, isEnable ? 1 : 0);
            }

            // Disabling plays the Zero state from its start and forgets the current state, so the
            // next Transfer runs its action again, even for the state that was last played.
            if (!isEnable)
            {
                _animatorController.Animator.Play(_hashZeroState, Index, 0f);
                _currentState = -1;
            }
        }

        /// <summary>
        /// Makes transfer of state
        /// </summary>
        /// <param name="state"></param>
        internal void Transfer(AnimatorController.States state)
        {
            // The action runs only for a listed state that differs from the current one, so
            // calling SetState(Run) every frame sets the run trigger once. An unlisted state
            // leaves the index at -1, which Current reads as Zero.
            int index = Array.FindIndex(ContainingStates, inspected => inspected.State == state);

            if (index != -1 && index != _currentState)
            {
                ContainingStates[index].Func();
            }

            _currentState = index;
        }

        /// <summary>
        /// Pairs a state with the method that starts it; FindIndex returns the first pair whose
        /// state matches.
        /// </summary>
        internal struct Transition
        {
            internal AnimatorController.States State;
            internal Action Func;

            internal Transition(AnimatorController.States state, Action func)
            {
                this.State = state;
                this.Func = func;
            }
        }
    }

    /// <summary>
    /// Management of animation states
    /// </summary>
    [RequireComponent(typeof(UnitController))]
    public class AnimatorController : MonoBehaviour
    {
        /// <summary>
        /// Taken from the same GameObject in OnEnable; each layer reads it through its controller
        /// reference.
        /// </summary>
        internal Animator Animator;

        private UnitController _controller;
        private AnimationLayer[] _layers;
        
        private int _currentLayer = 0;
        /// <summary>
        /// Static, so one value is shared by every AnimatorController; OnEnable skips setup while
        /// it is true and OnDisable clears it.
        /// </summary>
        private static bool _isInitialized = false;
        
        /// <summary>
        /// Zero is what a layer with no current state reports; no layer lists it, so SetState(Zero)
        /// returns false.
        /// </summary>
        public enum States
        {
            Zero,
            Idle,
            Idle_LookAround,
            Idle_Biting,
            Run,
            JumpIn,
            JumpOn,
            JumpOut,
            TumbleIn,
            TumbleOn,
            TumbleOut,
            WallBounceAndRun,
            WallBounceAndDizzy,
            WallBounceOutR,
            WallBounceOutL,
            UltimateIn,
            UltimateOn,
            UltimateOut,
            Death,
            ElectroshockIn,
            ElectroshockOut,
            Return
        }

        /// <summary>
        /// Obtains model current state
        /// </summary>
        public States State
        {
            // State last transferred on the layer picked by the latest successful SetState; before
            // any call this is layer 0, read as Zero.
            get { return _layers[_currentLayer].Current; }
        }

        public bool IsComplete
        {
            // True when that layer's Animator state is its "Last" state.
            get { return _layers[_currentLayer].IsComplete; }
        }

        public void OnEnable()
        {
            if (_isInitialized) return;

            _controller = GetComponent<UnitController>();
            Animator = GetComponent<Animator>();
            // Every layer query and action calls into Animator, so setup stops here without one.
            if (Animator == null) { throw new Exception("Cant find Animator in AnimatorController"); }

            // Indexes must follow the Animator's layer order and the first word of each name must
            // match its Animator layer name, since Enable sets weights by index and the Zero and
            // Last hashes are built from the names.
            _layers = new[]
                          {
                              new AnimationLayer(this, 0, "Base Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.Idle, Idle),
                                                                                new AnimationLayer.Transition(AnimatorController.States.Idle_Biting, IdleBite),
                                                                                new AnimationLayer.Transition(AnimatorController.States.Idle_LookAround, IdleLook),
                                                                                new AnimationLayer.Transition(AnimatorController.States.Run, Run),
                                                                                new AnimationLayer.Transition(AnimatorController.States.WallBounceAndRun, WallBounceAndRun),
                                                                                new AnimationLayer.Transition(AnimatorController.States.WallBounceAndDizzy, WallBounceAndDizzy),
                                                                                new AnimationLayer.Transition(AnimatorController.States.Death, Death),
                                                                                new AnimationLayer.Transition(AnimatorController.States.Return, Return)
                                                                            }),

                              new AnimationLayer(this, 1, "Jump Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.JumpIn, JumpIn),
                                                                                new AnimationLayer.Transition(AnimatorController.States.JumpOn, JumpContinuous),
                                                                                new AnimationLayer.Transition(AnimatorController.States.JumpOut, JumpOut)
                                                                            }),

                              new AnimationLayer(this, 2, "Tumble Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.TumbleIn, TumbleIn),
                                                                                new AnimationLayer.Transition(AnimatorController.States.TumbleOn, TumbleContinuous),
                                                                                new AnimationLayer.Transition(AnimatorController.States.TumbleOut, TumbleOut)
                                                                            }),

                              new AnimationLayer(this, 3, "WallBounceOutR Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.WallBounceOutR, WallBounceOutR)
                                                                            }),

                              new AnimationLayer(this, 4, "WallBounceOutL Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.WallBounceOutL, WallBounceOutL)
                                                                            }),
                            
                              new AnimationLayer(this, 5, "Ultimate Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.UltimateIn, UltimateIn),
                                                                                new AnimationLayer.Transition(AnimatorController.States.UltimateOn, UltimateContinuous),
                                                                                new AnimationLayer.Transition(AnimatorController.States.UltimateOut, UltimateOut)
                                                                            }),
                              
                              new AnimationLayer(this, 6, "Electroshock Layer", new AnimationLayer.Transition[]
                                                                            {
                                                                                new AnimationLayer.Transition(AnimatorController.States.ElectroshockIn, ElectroshockIn),
                                                                                new AnimationLayer.Transition(AnimatorController.States.ElectroshockOut, ElectroshockOut)
                                                                            })
                          };
        }

        void OnDisable()
        {
            // With the layers dropped, SetState and State throw until OnEnable rebuilds them; the
            // step sound that SetState(Run) may have started is stopped.
            _isInitialized = false;
            _controller = null;
            Animator = null;
            _layers = null;
            MusicManager.StopCharacterStepsSound();
        }

        /// <summary>
        /// Changes model state
        /// </summary>
        /// <param name="state">Specified model state to change</param>
        public bool SetState(States state)
        {
            // Every state except Zero is listed in exactly one layer, so at most one index can
            // match.
            int needLayer = Array.FindIndex(_layers, inspected => inspected.HaveState(state));

            if (needLayer == -1) return false;

            _currentLayer = needLayer;

            // Only the chosen layer is enabled; every other layer, the base layer included, is
            // sent to its Zero state and loses its remembered state.
            for (int i = 0; i < _layers.Length; i++)
            {
                _layers[i].Enable(i == _currentLayer);
            }

            // State is read before Transfer, so it still holds the chosen layer's previous state.
            // Example: from Run, SetState(JumpIn) stops the sound and resets the base layer; a
            // later SetState(Run) sees Zero and starts the sound, while a repeated SetState(Run)
            // leaves it playing.
            if (state == AnimatorController.States.Run)
            {
                if (State != AnimatorController.States.Run)
                    MusicManager.PlayCharacterStepsSound();
            }
            else {
                MusicManager.StopCharacterStepsSound();
            }
            // Runs after the sound check so that check compares against the state before this
            // change.
            _layers[_currentLayer].Transfer(state);

            return true;
        }

        public void Tilting(float value)
        {
            // Kept within -1 to 1, so 2.5 becomes 1 and -3 becomes -1.
            Animator.SetFloat("tilt", Mathf.Clamp(value, -1f, 1f));
        }

        private void Dummy()
        {
        }

        private void Idle()
        {
            // Every idle variant turns footprints off; only Run and the two wall-bounce exits turn
            // them back on.
            Animator.SetTrigger("idle");
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void IdleBite()
        {
            Animator.SetTrigger("idleBite");
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void IdleLook()
        {
            Animator.SetTrigger("idleLook");
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void Run()
        {
            // The run trigger is set only while the base layer is in Zero, Idle or Return; from
            // any other base state only the footprints are turned on.
            if (Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Zero") ||
                Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle") ||
                Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Return"))
                Animator.SetTrigger("run");

            _controller.EffectSettings.Footprint.Enable();
        }

        private void Death()
        {
            Animator.SetTrigger("death");
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void WallBounceAndRun()
        {
            // Both wall-bounce actions set the same trigger and differ only in the wallDizzy bool;
            // both turn on the stun and stun-hit effects.
            Animator.SetTrigger("wallBounce");
            Animator.SetBool("wallDizzy", false);
            _controller.EffectSettings.Footprint.Disable(_controller);
            _controller.EffectSettings.Stun.Enable(_controller);
            _controller.EffectSettings.StunHit.Enable(_controller);
        }

        public bool IsDizzy
        {
            // Read from base layer 0 whichever layer is current.
            get { return Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.WallBounceDizzy"); }
        }

        private void WallBounceAndDizzy()
        {
            Animator.SetTrigger("wallBounce");
            Animator.SetBool("wallDizzy", true);
            _controller.EffectSettings.Footprint.Disable(_controller);
            _controller.EffectSettings.Stun.Enable(_controller);
            _controller.EffectSettings.StunHit.Enable(_controller);
        }
        
        private void UltimateIn()
        {
            // In and Continuous set the same trigger and differ in the ultimateOn bool; Out only
            // clears the bool and sets no trigger.
            Animator.SetTrigger("ultimate");
            Animator.SetBool("ultimateOn", false);
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void UltimateContinuous()
        {
            Animator.SetTrigger("ultimate");
            Animator.SetBool("ultimateOn", true);
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void UltimateOut()
        {
            Animator.SetBool("ultimateOn", false);
        }
        
        private void WallBounceOutR()
        {
            Animator.SetTrigger("wallBounceOutR");
            Animator.SetBool("wallDizzy", false);
            _controller.EffectSettings.Footprint.Enable();
            // The exits turn stun off and footprints back on; StunHit is left unchanged.
            _controller.EffectSettings.Stun.Disable();
        }

        private void WallBounceOutL()
        {
            Animator.SetTrigger("wallBounceOutL");
            Animator.SetBool("wallDizzy", false);
            _controller.EffectSettings.Footprint.Enable();
            _controller.EffectSettings.Stun.Disable();
        }

        private void JumpIn()
        {
            // Same In, On and Out pattern as the ultimate actions.
            Animator.SetTrigger("jump");
            Animator.SetBool("jumpOn", false);
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void JumpContinuous()
        {
            Animator.SetTrigger("jump");
            Animator.SetBool("jumpOn", true);
            _controller.EffectSettings.Footprint.Disable(_controller);
        }

        private void JumpOut()
        {
            Animator.SetBool("jumpOn", false);
        }

        private void TumbleIn()
        {
            // Same pattern again, but the footprint effect is left unchanged.
            Animator.SetTrigger("tumble");
            Animator.SetBool("tumbleOn", false);
        }

        private void TumbleContinuous()
        {
            Animator.SetTrigger("tumble");
            Animator.SetBool("tumbleOn", true);
        }

        private void TumbleOut()
        {
            Animator.SetBool("tumbleOn", false);
        }

        private void ElectroshockIn()
        {
            // No continuous step here: In sets the trigger and the bool together, and Out clears
            // the bool.
            Animator.SetTrigger("electroshock");
            Animator.SetBool("electroshockOn", true);
        }

        private void ElectroshockOut()
        {
            Animator.SetBool("electroshockOn", false);
        }
        
        private void Return()
        {
            // Sets only its trigger and leaves effects as they were.
            Animator.SetTrigger("return");
        }
    }
}
