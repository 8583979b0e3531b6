/*
 * Moves this object back and forth forever between its start position and pointB. Start runs as a
 * coroutine that waits for each MoveObject leg to finish before starting the next.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MovinPlatform : MonoBehaviour
{
	public Transform pointB;

	public float AtoB;

	public float BtoA;

	public float delay;

	public MovinPlatform()
	{
		this.AtoB = 3f;
		this.BtoA = 3f;
		this.delay = 2f;
	}

	public virtual IEnumerator Start()
	{
		Vector3 pointA = this.transform.position;
		for (; ; )
		{
			yield return this.StartCoroutine_Auto(this.MoveObject(this.transform, pointA, this.pointB.position, this.AtoB));
			yield return this.StartCoroutine_Auto(this.MoveObject(this.transform, this.pointB.position, pointA, this.BtoA));
		}
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i;
		float rate;

		// Rate is progress per second. For example, a time of 3 gives a rate of 1/3, and with a
		// delay of 2 the loop runs until i reaches 1 + 2/3, which takes about five seconds.
		rate = 1f / time;
		i = 0;
		// Loops past 1 by delay seconds of progress, so the lerp stays clamped at endPos for delay
		// seconds.
		while (i < 1 + this.delay * rate)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void Main()
	{
		return;
	}
}
