/*
 * Draws the target's movement path as debug lines: each frame adds a segment from the previous
 * position to the current one, shifted by a fixed offset and kept for a set number of seconds.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental
{
    public sealed class DebugTransformPathDrawerComponent : MonoBehaviour
    {
        #region Fields

        [SerializeField]
        private Transform _target;

        [SerializeField]
        private Color _color = Color.yellow;

        [SerializeField]
        private float _duration = 60;

        [SerializeField]
        private Vector3 _offset = Vector3.zero;

        private Vector3 _lastPosition;

        #endregion Fields

        #region Unity Messages

        // Use this for initialization
        private void Awake()
        {
            if(_target == null)
            {
                _target = transform;
            }
        }

        // Use this for initialization
        private void Start()
        {
            // Captured in Start, after Awake has resolved the target, so the first segment begins
            // where the target starts rather than at the origin.
            _lastPosition = _target.position;
        }

        // Update is called once per frame
        private void Update()
        {
            Vector3 position = _target.position;
            Debug.DrawLine(_lastPosition + _offset, position + _offset, _color, _duration);
            _lastPosition = position;
        }

        #endregion Unity Messages
    }
}
