namespace Assets.Scripts.UIControllers
{
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;

    /// <summary>
    /// Displays the single line notification.
    /// </summary>
    public class NotificationLabelComponent : MonoBehaviour
    {
        /// <summary>
        /// The reference to the label.
        /// </summary>
        [SerializeField]
        private UILabel _label;

        /// <summary>
        /// The time of appearence in seconds.
        /// </summary>
        [SerializeField]
        private float _duration;

        /// <summary>
        /// The formats dictionary for each notification state
        /// </summary>
        [SerializeField]
        private List<string> _formats;

        /// <summary>
        /// The instance of the coroutine.
        /// </summary>
        private IEnumerator _coroutine;
    
        /// <summary>
        /// The possible types of error.
        /// </summary>
        public enum ErrorType
        {
            RevengeErrorPlayerUnderShield,
            RevengeErrorPlayerIsOnline,
            RevengeErrorPlayerIsBeingRaided,
            NoChampions,
            LowlevelStorages,
            NotEnoughBuilders,
            UnableToFindOpponent,
            UnableToLoadPveMap,
            UnableToVisitPlayer,
            UnableToReplayRaid
        }

        /// <summary>
        /// Performs custom actions on instance awaking.
        /// </summary>
        private void Awake()
        {
            if (this._label == null)
            {
                Debug.LogError("Label reference missing", this);
            }
        }

        /// <summary>
        /// Displays the appropriate error message by considering the specified error type.
        /// </summary>
        /// <param name="type">
        /// The value of <see cref="ErrorType"/> enum which defines the typ eof message.
        /// </param>
        /// <param name="message">
        /// The optional message to specify additinal conditions to be displayed.
        /// </param>
        public void Display(ErrorType type, string message = null)
        {
            // A new notice cancels the pending hide so the earlier timer cannot hide this message
            // early.
            if (this._coroutine != null)
            {
                this.StopCoroutine(this._coroutine);
                this._label.gameObject.SetActive(false);
            }

            this._label.gameObject.SetActive(true);
            // The format list is indexed by enum value, so it must have an entry for every
            // ErrorType in declaration order; a missing entry throws.
            this._label.text = message == null ? this._formats[(int)type] : string.Format(_formats[(int)type], message);
            this._coroutine = this.Disable(this._duration);
            this.StartCoroutine(this._coroutine);
        }

        /// <summary>
        /// Waits for the duration and invokes the function to hide the message.
        /// </summary>
        /// <param name="duration">
        /// The time interval in seconds.
        /// </param>
        private IEnumerator Disable(float duration)
        {
            yield return new WaitForSeconds(duration);
            this._label.gameObject.SetActive(false);
            // Cleared so Display knows no hide is pending.
            this._coroutine = null;
        }
    }
}
