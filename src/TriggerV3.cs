/*
 * Invisible one-shot trigger. On any collision it disables its own collider, tells the player
 * script to move right automatically, and sets the camera script's update flag.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerV3 : MonoBehaviour
{
	public GameObject cam;

	public Transform newPos;

	public bool bGoToNewPos;

	public bool bGoToOldPos;

	public GameObject Player;

	public bool bFlipPlayer;

	public bool bMoveCamTowardsPlayer;

	public TriggerV3()
	{
	}

	public virtual void Start()
	{
		this.renderer.enabled = false;
	}

	public virtual void Update()
	{
		// A set bFlipPlayer is passed to the player script once, then cleared so it is sent only
		// once per request.
		if (this.bFlipPlayer)
		{
			((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bFlipPlayerFromTrig = true;
			this.bFlipPlayer = false;
		}
		if (this.bMoveCamTowardsPlayer)
		{
		}
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		this.collider.enabled = false;
		((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveRight = true;
		((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript = true;
	}

	public virtual void Main()
	{
		return;
	}
}
