/*
 * On start, makes the attached camera render a depth texture, but only if no depth mode is set
 * yet.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class EnableCameraDepthInForward : MonoBehaviour {
	void Start () {
		Set();
	}
	
	void Set () {
		if ( GetComponent<Camera>().depthTextureMode == DepthTextureMode.None ) {
			GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
		}
	}
}
