/*
 * Keeps this object at its parent's origin and turns it about its up axis to face the main camera.
 * Start requires a parent and resets the local transform.
 */
using System;

using UnityEngine;

public class CustomLineRenderer : MonoBehaviour
{
	private void Start()
	{
		if (transform.parent == null)
		{
			throw new Exception("CustomLineRenderer: Local origin node missing");
		}
		
		transform.localPosition = Vector3.zero;
		transform.rotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}

	private void Update()
	{
		var cameraLook = (Camera.main.transform.position - transform.position).normalized;

		var plane = new Plane(transform.up, transform.position);
		// Removing the component along the plane normal leaves only the in-plane part of the
		// direction to the camera.
		var projection = (cameraLook - Vector3.Project(cameraLook, plane.normal)).normalized;

		transform.rotation = Quaternion.LookRotation(projection, transform.parent.up);
	}
}
