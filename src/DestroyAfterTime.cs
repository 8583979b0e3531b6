using System;
using UnityEngine;

/// <summary>
/// Starts counting when the player lands on it; timeToDestroy seconds later DestroyN removes the
/// whole GameObject.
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
		if (this.bStartCounting)
		{
			this.timeToDestroy -= Time.deltaTime;
			if (this.timeToDestroy <= 0)
			{
				this.DestroyN();
			}
		}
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
