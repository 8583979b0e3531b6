using System;
using UnityEngine;

/// <summary>
/// Sets bStartCounting when the player lands on it; DestroyN removes the whole GameObject.
/// </summary>
[Serializable]
public class DestroyAfterTime : MonoBehaviour
{
	public float timeToDestroy;

	public bool bStartCounting;

	public DestroyAfterTime()
	{
	}

	public virtual void Start()
	{
		return;
	}

	public virtual void Update()
	{
		return;
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (c.gameObject.name == "PlayeR")
		{
			this.bStartCounting = true;
		}
		return;
	}

	public virtual void DestroyN()
	{
		UnityEngine.Object.DestroyObject(this.gameObject);
	}

	public virtual void Main()
	{
		return;
	}
}
