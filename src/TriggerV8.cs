/*
 * Invisible one-shot trigger that flips the camera script's bIsBeingUpdatedByThisScript flag when
 * the object named PlayeR hits it.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerV8 : MonoBehaviour
{
	public GameObject cam;

	public GameObject Player;

	public TriggerV8()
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
			// The two branches together invert the flag: true becomes false and false becomes
			// true. Because the collider is already off, each trigger flips the flag only once.
			if (((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript)
			{
				((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript = false;
			}
			else if (((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript == false)
			{
				((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript = true;
			}
		}
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
