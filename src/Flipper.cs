/*
 * Tells the player's ZZPlayerScript whether the player is touching this platform. It sets
 * bCollidingWithFlipPlatform when the object named PlayeR collides with it and clears the flag
 * when that contact ends.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Flipper : MonoBehaviour
{
	public GameObject Player;

	public ZZPlayerScript PlayerScript;

	public Flipper()
	{
	}

	public virtual void Update()
	{
		this.Player = GameObject.Find("PlayeR");
		this.PlayerScript = (ZZPlayerScript)this.Player.GetComponent("ZZPlayerScript");
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (c.collider.gameObject.name == "PlayeR")
		{
			this.PlayerScript.bCollidingWithFlipPlatform = true;
		}
		return;
	}

	public virtual IEnumerator OnCollisionExit(Collision c)
	{
		if (c.collider.gameObject.name == "PlayeR")
		{
			// Clearing waits one frame, so the flag stays set through the frame after contact
			// ends.
			yield return null;
			this.PlayerScript.bCollidingWithFlipPlatform = false;
		}
	}

	public virtual void Main()
	{
		return;
	}
}
