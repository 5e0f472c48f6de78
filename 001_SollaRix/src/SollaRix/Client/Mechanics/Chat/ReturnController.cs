using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// Brings a champion that was pushed off its path (by a treadmill) back onto the line between
    /// its last and next cell over the unit's ReturnTime. The unit reports the end through its
    /// ReturnFinished callback, which points at OnReturnFinished.
    /// </summary>
    public sealed class ReturnController : TrackingController
    {
        private Vector3 _from;
        private Vector3 _to;
        private float _time;
        private Action _onReturnFinished;

        public Action OnReturnFinished
        {
            get { return _onReturnFinished ?? (_onReturnFinished = ReturnFinished); }
        }

        /// <summary>
        /// Takes the start and goal again from the current unit, e.g. after the return was carried
        /// over to another champion.
        /// </summary>
        public void ResetSettings()
        {
            _from = Controller.transform.position;
            _to = Controller.ClosestPointOnPath(_from);
            _time = 0.0f;
        }

        protected override void Begin()
        {
            ResetSettings();
            Controller.ReturnFinished = OnReturnFinished;
            Controller.SetAnimation(Character.AnimatorController.States.Return);
        }

        protected override void Execute(float deltaTime)
        {
            var unit = Controller;
            _time += deltaTime;

            var returnTime = unit.Settings.ReturnTime;
            var t = returnTime > 0.0f ? Mathf.Clamp01(_time / returnTime) : 1.0f;
            unit.transform.position = Vector3.Lerp(_from, _to, t);

            if (t >= 1.0f && unit.ReturnFinished != null)
            {
                unit.ReturnFinished();
            }
        }

        private void ReturnFinished()
        {
            if (Controller != null)
            {
                Controller.ReturnFinished = null;
            }
            FinalizationPending = true;
        }
    }
}
