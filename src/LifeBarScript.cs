/*
 * Drains a life value while the player's ZPlayerScript reports contact with danger, and refills it
 * otherwise. Each change is mirrored in the bar's x scale and texture scale. When life falls below
 * playerLifeMin, the player is reset and the bar is refilled. Finally the bar is pinned at a fixed
 * offset from the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class LifeBarScript : MonoBehaviour
{
	public GameObject Player;

	public Camera Cam;

	public float playerLifeMax;

	public float playerLifeMin;

	public float currPlayerLifeVal;

	public Vector3 DisplacementFromCamera;

	public float deductionWhenInDanger;

	public float regainInSafeZone;

	public LifeBarScript()
	{
		this.playerLifeMax = 10f;
		this.currPlayerLifeVal = 10f;
		this.deductionWhenInDanger = 0.3f;
		this.regainInSafeZone = 0.1f;
	}

	public virtual void Update()
	{
		if (((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).bCollideWithDanger)
		{
			// The check uses the value before the deduction, so life can drop below the minimum by
			// up to one step. For example, with a minimum of 0 and life at 0.1, life becomes -0.2,
			// and that triggers the reset below.
			if (this.currPlayerLifeVal > this.playerLifeMin)
			{
				this.currPlayerLifeVal -= this.deductionWhenInDanger;
				this.transform.localScale = this.transform.localScale - new Vector3(this.deductionWhenInDanger, 0, 0);
			}
		}
		else if (this.currPlayerLifeVal < this.playerLifeMax)
		{
			this.currPlayerLifeVal += this.regainInSafeZone;
			this.transform.localScale = this.transform.localScale + new Vector3(this.regainInSafeZone, 0, 0);
		}
		// The texture's x tiling follows the life value, so it repeats once per life unit.
		this.renderer.material.mainTextureScale = new Vector2(this.currPlayerLifeVal, 1);
		if (this.currPlayerLifeVal < this.playerLifeMin)
		{
			((ZPlayerScript)this.Player.GetComponent(typeof(ZPlayerScript))).ResetPlayer();
			Vector3 scale = this.transform.localScale;
			scale.x = this.playerLifeMax;
			this.transform.localScale = scale;
			this.currPlayerLifeVal = this.playerLifeMax;
		}
		this.SetPositionAccordingToCamera();
	}

	public virtual void SetPositionAccordingToCamera()
	{
		Vector3 pos = this.transform.position;
		pos.x = this.Cam.transform.position.x + this.DisplacementFromCamera.x;
		this.transform.position = pos;
		pos = this.transform.position;
		pos.y = this.Cam.transform.position.y + this.DisplacementFromCamera.y;
		this.transform.position = pos;
		pos = this.transform.position;
		pos.z = this.Cam.transform.position.z + this.DisplacementFromCamera.z;
		this.transform.position = pos;
	}

	public virtual void Main()
	{
		return;
	}
}
