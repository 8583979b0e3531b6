/*
 * Holds only a nextLevel number, and its sole method does not use it.
 */
using System;
using UnityEngine;

[Serializable]
public class ZTrigScript : MonoBehaviour
{
	public int nextLevel;

	public ZTrigScript()
	{
	}

	public virtual void Main()
	{
		return;
	}
}
