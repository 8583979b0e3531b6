/*
 * Bobs this object between its starting height and yDisplacement above it. It eases toward
 * whichever end it is heading for and turns back once it gets within 0.25 of that end.
 */
using System;
using UnityEngine;

[Serializable]
public class InterpolateY : MonoBehaviour
{
	public float yDisplacement;

	public Vector3 startPos;

	public Vector3 endPos;

	public bool bGoUp;

	public InterpolateY()
	{
		this.bGoUp = true;
	}

	public virtual void Start()
	{
		this.startPos = this.transform.position;
		this.endPos = new Vector3(this.transform.position.x, this.transform.position.y + this.yDisplacement, this.transform.position.z);
	}

	public virtual void Update()
	{
		if (this.bGoUp)
		{
			Vector3 pos = this.transform.position;
			// Each frame this moves the object a deltaTime share of the remaining gap, about 1/60
			// at 60 fps. The end is only ever approached, never reached, so the 0.25 margin is
			// what flips the direction.
			pos.y = Mathf.Lerp(this.transform.position.y, this.endPos.y, Time.deltaTime);
			this.transform.position = pos;
			if (this.transform.position.y >= this.endPos.y - 0.25f)
			{
				this.bGoUp = false;
			}
		}
		else
		{
			Vector3 pos = this.transform.position;
			pos.y = Mathf.Lerp(this.transform.position.y, this.startPos.y, Time.deltaTime);
			this.transform.position = pos;
			if (this.transform.position.y <= this.startPos.y + 0.25f)
			{
				this.bGoUp = true;
			}
		}
	}

	public virtual void Main()
	{
		return;
	}
}
