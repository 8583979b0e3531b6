/*
 * Invisible one-shot trigger that hands control back to the player. On any collision it disables
 * its collider, clears both auto-move flags, sets bIsPlayerControlled, and pushes two assigned
 * objects 3 units toward negative z.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerV4 : MonoBehaviour
{
	public GameObject cam;

	public Transform newPos;

	public bool bGoToNewPos;

	public bool bGoToOldPos;

	public GameObject Player;

	public bool bFlipPlayer;

	public bool bMoveCamTowardsPlayer;

	public GameObject Object1ToMove;

	public GameObject Object2ToMove;

	public TriggerV4()
	{
	}

	public virtual void Start()
	{
		this.renderer.enabled = false;
	}

	public virtual void Update()
	{
		// A set bFlipPlayer is forwarded once to the player script and then cleared.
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
		((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveRight = false;
		((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveLeft = false;
		((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bIsPlayerControlled = true;
		// The collider is already off at this point, so each object's z drops by 3 only once,
		// unless the collider is re-enabled.
		Vector3 pos = this.Object1ToMove.transform.position;
		pos.z = this.Object1ToMove.transform.position.z - 3;
		this.Object1ToMove.transform.position = pos;
		pos = this.Object2ToMove.transform.position;
		pos.z = this.Object2ToMove.transform.position.z - 3;
		this.Object2ToMove.transform.position = pos;
	}

	public virtual void Main()
	{
		return;
	}
}
