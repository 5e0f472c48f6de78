/*
 * Rotates an object to face a target or the main camera, and does so in edit mode as well. When
 * the component is added, Reset inserts a parent named with an _origin suffix and renames the
 * object with a _constrained suffix, unless the names are already tagged. Update pins the object
 * to its parent's origin and then chooses the rotation by Type.
 */
using System;

using UnityEngine;


[ExecuteInEditMode]
public class LookAtConstraint : MonoBehaviour
{
	public GameObject Target;

	public enum ContstraintType
	{
		ParentYFixed,
		FreeRotation,
	}

	public ContstraintType Type;

	private void Reset()
	{
		// Names are split on underscores, so "door_constrained_a" counts as tagged but
		// "doorconstrained" does not.
		if (Array.Find(name.Split('_'), suff => (suff == "constrained")) == null)
		{
			// Setup also runs when the object has no parent at all.
			if (transform.parent == null || Array.Find(transform.parent.gameObject.name.Split('_'), suff => (suff == "origin")) == null)
			{
				Setup();
			}
		}
	}

	private void Setup()
	{
		var origName = name;
		name = string.Format("{0}_constrained", origName);
		var parent = transform.parent;

		var rootNode = new GameObject(string.Format("{0}_origin", origName));
		// The new parent copies the world position and local scale but not the rotation; Update
		// then forces the child's local position and scale to zero and one.
		rootNode.transform.position = transform.position;

		rootNode.transform.localScale = transform.localScale;
		rootNode.transform.parent = parent;

		transform.parent = rootNode.transform;
	}

	private void Start()
	{
		if (transform.parent == null)
		{
			// A parent is required because Update works in local space and ParentYFixed reads
			// transform.parent.up.
			throw new Exception("CustomLineRenderer: Local origin node missing");
		}
	}

	public void Update()
	{
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;

		// Falls back to the main camera when no Target is set.
		var targetGO = Target != null ? Target : (Camera.main != null ? Camera.main.gameObject : null);

		if (targetGO != null)
		{
			switch (Type)
			{
				case ContstraintType.ParentYFixed:
					{
						// ParentYFixed turns toward the main camera even when Target is set, using
						// the parent's up axis.
						var cameraLook = (Camera.main.transform.position - transform.position).normalized;

						var plane = new Plane(transform.up, transform.position);
						var projection = (cameraLook - Vector3.Project(cameraLook, plane.normal)).normalized;

						transform.rotation = Quaternion.LookRotation(projection, transform.parent.up);
					}
					break;
				case ContstraintType.FreeRotation:
					{
						// Points the forward axis straight at the target, with world up.
						transform.rotation = Quaternion.LookRotation(targetGO.transform.position - transform.position);
					}
					break;
			}
		}
		else if (Camera.main == null)
		{
			// Reached only when both Target and the main camera are missing.
			Debug.Log("Target is missing, u must create MainCamera or select the Target");
		}
	}
}
