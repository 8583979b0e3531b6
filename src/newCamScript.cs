/*
 * Eases the camera's x and y toward tgtPos, which starts at startCamBlock's position, while
 * keeping the camera's own z.
 */
using System;
using UnityEngine;

[Serializable]
public class newCamScript : MonoBehaviour
{
	public Vector3 prevPos;

	public Vector3 tgtPos;

	public GameObject startCamBlock;

	public float dt;

	public newCamScript()
	{
		this.dt = 10;
	}

	public virtual void Start()
	{
		this.tgtPos = this.startCamBlock.transform.position;
		this.prevPos = this.tgtPos;
	}

	public virtual void Update()
	{
		// Each frame the camera covers deltaTime*10 of the remaining gap, for example one fifth
		// per frame at 50 fps.
		Vector3 v = Vector3.Lerp(this.prevPos, this.tgtPos, Time.deltaTime * 10);
		this.transform.position = new Vector3(v.x, v.y, this.transform.position.z);
		this.prevPos = this.transform.position;
	}

	public virtual void Main()
	{
		return;
	}
}
