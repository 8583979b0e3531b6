/*
 * Invisible trigger for the object named PlayeR. When hit, it turns itself off and stops both
 * automatic and manual player movement. It also stores next as the level number in the TriggerV6
 * on NextLvl.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerV5 : MonoBehaviour
{
	public GameObject Player;

	public GameObject NextLvl;

	public int next;

	public TriggerV5()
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
			// Turning the collider off stops the trigger from firing a second time.
			this.collider.enabled = false;
			((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveRight = false;
			((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveLeft = false;
			((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bIsPlayerControlled = false;
			((TriggerV6)this.NextLvl.GetComponent(typeof(TriggerV6))).nextlvl = this.next;
		}
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
