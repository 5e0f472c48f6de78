using UnityEngine;
using SollaRix.Client.Camera;

namespace Assets.Scripts.Client.Camera.SuperCamera
{
    /// <summary>
    /// Owns an orthographic and a perspective camera and keeps exactly one of them active and
    /// tagged as main.
    /// </summary>
    public class SuperCamera : MonoBehaviour
    {
        private UnityEngine.Camera activeCamera;

        public Vector3 Rotation = new Vector3(45f, 45f, 0f);
        public float MaxHeight;
        public float ZoomBuildingHeight;
        public float DampHeight;
        public float MinHeight;
        public UnityEngine.Camera Orthographic;
        public UnityEngine.Camera Perspective;

        public UnityEngine.Camera ActiveCamera
        {
            get { return activeCamera; }
            private set { activeCamera = value; }
        }

        public Ray ForwardRay
        {
            get { return new Ray(transform.position, transform.forward); }
        }

        /// <summary>
        /// Equals 1 at MinHeight and shrinks as the orthographic size grows. For example, MinHeight
        /// 10 and size 40 give 0.25.
        /// </summary>
        public float OrthoScale
        {
            get { return MinHeight / OrthographicSize; }
        }

        public float OrthographicSize
        {
            get { return Orthographic.orthographicSize; }
            // The orthographic size shares the MinHeight..MaxHeight range used for the perspective
            // camera's height.
            set { Orthographic.orthographicSize = Mathf.Clamp(value, MinHeight, MaxHeight);  }
        }
        
        public float FieldOfView { get { return ActiveCamera.fieldOfView; } }
        public float NearClippingPlane { get { return ActiveCamera.nearClipPlane; } }
        public float FarClippingPlane { get { return ActiveCamera.farClipPlane; } }
        public bool IsOrthographic { get { return ActiveCamera.orthographic; } }
        
        protected void Awake()
        {
            // Every camera starts orthographic, so ActiveCamera is set before any other script
            // reads it.
            SetOrthographic();
        }

        /// <summary>
        /// Returns a Ray routed from camera position to specified direction
        /// </summary>
        /// <param name="dir">normalized direction vector</param>
        /// <returns>Ray with specified direction</returns>
        public Ray GetRay(Vector3 dir)
        {
            return new Ray(transform.position, dir.normalized);
        }

        /// <summary>
        /// Returns distance from camera position to max height around forward vector of camera
        /// </summary>
        /// <returns></returns>
        public float GetRayDistanceToMax()
        {
            // Uses the camera pitch. Going from y = 20 to MaxHeight 50 at a 45° pitch gives 30 /
            // 0.707 ≈ 42.4.
            return (MaxHeight - transform.position.y) / Mathf.Sin(transform.rotation.eulerAngles.x * Mathf.Deg2Rad);
        }

        /// <summary>
        /// Returns distance from camera position to min height around forward vector of camera
        /// </summary>
        /// <returns></returns>
        public float GetRayDistanceToMin()
        {
            return (MinHeight - transform.position.y) / Mathf.Sin(transform.rotation.eulerAngles.x * Mathf.Deg2Rad);
        }

        /// <summary>
        /// Constrains camera position with MinHeight and MaxHeight
        /// </summary>
        /// <param name="pos">Position which would be alied to camera</param>
        /// <param name="dir">Direction of camera movement</param>
        /// <param name="sensTreshold">Maximum difference between planned result and fact position</param>
        /// <returns>Planned position</returns>
        public Vector3 ConstrainPosition(Vector3 pos, Vector3 dir, float sensTreshold)
        {
            // Positions inside the height range are applied unchanged.
            var r = pos;

            if (pos.y > MaxHeight)
            {
                var ray = GetRay(dir.normalized);
                var d = GetRayDistanceToMax();
                // If the camera is already within sensTreshold of the limit, it holds its current
                // position. Otherwise it moves along dir by the limit distance instead of to pos.
                r = Mathf.Abs(d) < sensTreshold ? transform.position : ray.GetPoint(d);
            }
            else if (pos.y < MinHeight)
            {
                var ray = GetRay(dir.normalized);
                var d = GetRayDistanceToMin();
                r = Mathf.Abs(d) < sensTreshold ? transform.position : ray.GetPoint(d);
            }

            transform.position = r;
            return r;
        }

        public UnityEngine.Camera SetOrthographic()
        {
            DeactivateCamera(Perspective);
            return ActivateCamera(Orthographic);
        }

        public UnityEngine.Camera SetPerspective()
        {
            DeactivateCamera(Orthographic);
            return ActivateCamera(Perspective);
        }

        /// <summary>
        /// The "MainCamera" tag makes this camera the one UnityEngine.Camera.main returns; the
        /// other one is untagged and disabled.
        /// </summary>
        private UnityEngine.Camera ActivateCamera(UnityEngine.Camera cam)
        {
            cam.gameObject.SetActive(true);
            cam.tag = "MainCamera";
            ActiveCamera = cam;
            return cam;
        }

        private void DeactivateCamera(UnityEngine.Camera cam)
        {
            cam.gameObject.SetActive(false);
            cam.tag = "Untagged";
        }
    }
}
