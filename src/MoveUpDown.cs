/*
 * Does nothing: Start, Update and Main all return at once.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveUpDown : MonoBehaviour
{
	public MoveUpDown()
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

	public virtual void Main()
	{
		return;
	}
}
