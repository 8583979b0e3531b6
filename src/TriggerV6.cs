/*
 * Invisible trigger that, when hit by the object named PlayeR, disables its collider. It then
 * loads level index nextlvl, or quits the application when nextlvl is -1.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerV6 : MonoBehaviour
{
	public GameObject Player;

	public int nextlvl;

	public TriggerV6()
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
			if (this.nextlvl == -1)
			{
				Application.Quit();
			}
			else
			{
				Application.LoadLevel(this.nextlvl);
			}
		}
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
