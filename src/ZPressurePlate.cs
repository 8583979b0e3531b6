/*
 * One-shot pressure plate, guarded by bOn. The first time the object named PlayeR lands on it, the
 * plate turns black. The linked Door is rotated 90 degrees about y, shifted 4 units in both x and
 * z, and its colour is set to black while keeping its alpha.
 */
using System;
using UnityEngine;

[Serializable]
public class ZPressurePlate : MonoBehaviour
{
	public GameObject Door;

	public bool bOn;

	public ZPressurePlate()
	{
		this.bOn = true;
	}

	public virtual void Start()
	{
		return;
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (this.bOn && c.gameObject.name == "PlayeR")
		{
			this.bOn = false;
			this.renderer.material.color = Color.black;
			Vector3 rotationAngle = new Vector3(0, 90, 0);
			this.Door.transform.Rotate(rotationAngle);
			Vector3 pos = this.Door.transform.position;
			pos.x = this.Door.transform.position.x + 4;
			this.Door.transform.position = pos;
			pos = this.Door.transform.position;
			pos.z = this.Door.transform.position.z + 4;
			this.Door.transform.position = pos;
			Color doorColor = this.Door.renderer.material.color;
			doorColor.r = 0;
			doorColor.g = 0;
			doorColor.b = 0;
			this.Door.renderer.material.color = doorColor;
		}
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
