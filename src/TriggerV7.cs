/*
 * Invisible one-shot trigger that, when hit by the object named PlayeR, disables its own collider
 * and clears the camera script's bIsBeingUpdatedByThisScript flag.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerV7 : MonoBehaviour
{
	public GameObject cam;

	public GameObject Player;

	public TriggerV7()
	{
	}

	public virtual void Start()
	{
		this.renderer.enabled = false;
	}

	public virtual void Update()
	{
		return;
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (c.collider.gameObject.name == "PlayeR")
		{
			this.collider.enabled = false;
			((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript = false;
		}
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
