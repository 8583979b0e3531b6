/*
 * Each frame, places this object howFarFromPlayer units out along the player script's playerNorm,
 * facing against that normal.
 */
using System;
using UnityEngine;

[Serializable]
public class ZZHatScript : MonoBehaviour
{
	public GameObject Player;

	public Vector3 newPos;

	public float deltaTimePortion;

	public float howFarFromPlayer;

	public ZZHatScript()
	{
		this.howFarFromPlayer = 1.5f;
	}

	public virtual void Update()
	{
		ZZPlayerScript playerScript = (ZZPlayerScript)this.Player.GetComponent("ZZPlayerScript");
		// Normalising keeps the distance fixed. For example, 1.5 with a normal of (0,2,0) gives an
		// offset of (0,1.5,0).
		this.newPos = this.Player.transform.position + (this.howFarFromPlayer * playerScript.playerNorm.normalized);
		this.transform.position = this.newPos;
		this.transform.forward = -playerScript.playerNorm;
	}

	public virtual void Main()
	{
		return;
	}
}
