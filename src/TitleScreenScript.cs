/*
 * Invisible trigger that, when hit, eases the camera toward newPos and clears the camera script's
 * update flag. The trigger's collider stays off during the move and is turned back on only when
 * the camera arrives.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleScreenScript : MonoBehaviour
{
	public GameObject cam;

	public Transform oldPos;

	public Transform newPos;

	public bool bGoToNewPos;

	public bool bGoToOldPos;

	public GameObject Player;

	public TitleScreenScript()
	{
	}

	public virtual void Start()
	{
		this.renderer.enabled = false;
	}

	public virtual void Update()
	{
		if (this.bGoToNewPos)
		{
			// Arriving within 0.01 stops and re-enables the collider, since the ease only
			// approaches newPos.
			if ((this.cam.transform.position - this.newPos.position).magnitude > 0.01f)
			{
				this.cam.transform.position = Vector3.Lerp(this.cam.transform.position, this.newPos.position, Time.deltaTime);
			}
			else
			{
				this.bGoToNewPos = false;
				this.collider.enabled = true;
			}
		}
		// If the camera script's flag is set again, the move is abandoned. The collider then stays
		// off, since only arrival turns it back on.
		if (((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript)
		{
			this.bGoToNewPos = false;
		}
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		this.bGoToNewPos = true;
		this.collider.enabled = false;
		((ZCameraScript)this.cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript = false;
	}

	public virtual void Main()
	{
		return;
	}
}
