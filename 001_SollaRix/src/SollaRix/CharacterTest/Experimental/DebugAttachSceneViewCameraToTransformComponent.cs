/*
 * Resolves a target Transform in Awake, falling back to its own Transform when none was assigned
 * in the inspector.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental
{
    public sealed class DebugAttachSceneViewCameraToTransformComponent : MonoBehaviour
    {
        #region Fields

        [SerializeField]
        private Transform _target;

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

        // Update is called once per frame
        private void Update()
        {
        }

        #endregion Unity Messages
    }
}
