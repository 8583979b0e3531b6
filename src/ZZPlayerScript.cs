/*
 * Drives a rigidbody player that moves along surfaces in the XY plane under its own gravity, which
 * always pulls against playerNorm. Start records the start position, probes 16 directions to pick
 * the first surface normal, and keeps that as the reset normal. Each frame, Update handles flips
 * (Q, a trigger flag, or E on a flip platform), rebuilds the gravity vector, pushes along
 * leftDir/rightDir from A/D or auto-move, aims the cone indicator and applies gravity. Collision
 * callbacks rescan surfaces, except right after an E flip, where they skip the rescan so the new
 * normal is not replaced straight away.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZZPlayerScript : MonoBehaviour
{
	
	public int currMovementForce = 50;
	public int maxVelocity = 150;
	public float gravityVal = 9.8f;
	/// <summary>
	/// Used in place of gravityVal only in the frame a flip happens; Update restores gravityVal at
	/// the start of each frame.
	/// </summary>
	public float reverseDirGravityVal = 50;
	public bool bDrawDebugRays = true;
	public float rayCastLength = 1;
	public GameObject coneObjIndicatingForwardDir;
	public bool bPlayerControl = true;
	public bool bPlayerFlip = true;
	public bool bFlipLeftRight = false;
	public bool bIsPlayerControlled = true;
	/// <summary>
	/// When set, every flip also toggles bFlipLeftRight, so A and D swap directions.
	/// </summary>
	public bool bFlipFlipsLAndR = false;
	/// <summary>
	/// Update reads this flag on the next frame, performs one flip and clears it.
	/// </summary>
	public bool bFlipPlayerFromTrig = false;
	public bool bAutoMoveRight = false;
	public bool bAutoMoveLeft = false;
	/// <summary>
	/// Set by an E flip so the next collision callback waits a frame and clears it instead of
	/// rescanning.
	/// </summary>
	public bool bEIsTrig = false;
	public bool bCollidingWithFlipPlatform = false;
	public Vector3 prevPlayerNorm;
	public Vector3 playerNorm;
	public Vector3 playerNormStart;
	public bool bCollideWithDanger = false;
	public Vector3 leftDir = new Vector3(-1, 0, 0);
	public Vector3 rightDir;
	/// <summary>
	/// Gates A/D input; it stays false until Start has run.
	/// </summary>
	bool bMoveLeftRight = false;

	Ray[] rays = new Ray[16];
	RaycastHit[] hits = new RaycastHit[16];
	
	Vector3 gravityVec;
	float gravityConst = 0;
	

	// Use this for initialization
	void Start()
	{
		playerStartPos = transform.position;
		
		Ray ray = new Ray(transform.position, transform.right);
		
		var hit = new RaycastHit();
		
		Physics.Raycast(ray, out hit);
		
		for (int i = 0; i < 16; ++i)
		{
			rays[i] = ray;
			hits[i] = hit;
		}

		playerNorm = new Vector3(0, 1, 0);

		RaycastForCollidablePlatforms();

		playerNormStart = playerNorm;
		// Multiplying by mass makes the resulting acceleration the same for any rigidbody mass.
		gravityVec = -gravityVal * playerNorm * rigidbody.mass;
		gravityConst = gravityVal;

		rightDir = -leftDir;
		bMoveLeftRight = true;
	}

	
	/// <summary>
	/// Casts one ray up to distToCast. A hit on a GravityChanger, CausesDamage or Flipper collider
	/// adopts that surface's normal. Within one scan, later calls overwrite earlier ones, so the
	/// last matching direction wins. For example, if ray 4 (up) hits a ceiling and ray 12 (down)
	/// hits a floor, the floor normal is kept.
	/// </summary>
	public void ChangePlayerNormFromCollidablePlatform(Ray ray, RaycastHit hit, Vector3 rayDir, Color color, float distToCast, int rayNum)
	{
		ray = new Ray(transform.position, rayDir.normalized);
		// Only the drawing depends on bDrawDebugRays; normals and the danger flag always update.
		if (bDrawDebugRays)
		{
			Debug.DrawRay(transform.position, rayDir.normalized * distToCast, color);
		}
		if (Physics.Raycast(ray, out hit, distToCast))
		{
			if (hit.collider.tag == "GravityChanger" || hit.collider.tag == "CausesDamage" || hit.collider.tag == "Flipper")
			{
				
				playerNorm = hit.normal.normalized;
				
				// Worked case: playerNorm (0,1,0) crossed with (0,0,-1) gives (-1,0,0), which is
				// the same as the default leftDir.
				leftDir = Vector3.Cross(playerNorm, new Vector3(0, 0, -1)).normalized;
				leftDir = leftDir.normalized;
				
				rightDir = -leftDir;
				
				gravityConst = gravityVal;
				
				bMoveLeftRight = true;

				
				if (hit.collider.tag == "CausesDamage")
					bCollideWithDanger = true;
				else
					bCollideWithDanger = false;
			}
		}
	}
	
public Vector3 playerStartPos;


	/// <summary>
	/// Sweeps counter-clockwise from transform.right through up, left and down in the player's
	/// local XY plane. Directions are half-steps and diagonals, so they are not evenly spaced.
	/// </summary>
	public void RaycastForCollidablePlatforms()
	{
		Vector3 tempDir;
		tempDir = transform.right;
		ChangePlayerNormFromCollidablePlatform(rays[0], hits[0], tempDir, Color.black, rayCastLength, 0);
		
		tempDir = transform.right + transform.up / 2;
		ChangePlayerNormFromCollidablePlatform(rays[1], hits[1], tempDir, Color.blue, rayCastLength, 1);
		
		tempDir = transform.right + transform.up;
		ChangePlayerNormFromCollidablePlatform(rays[2], hits[2], tempDir, Color.gray, rayCastLength, 2);
		
		tempDir = transform.right / 2 + transform.up;
		ChangePlayerNormFromCollidablePlatform(rays[3], hits[3], tempDir, Color.cyan, rayCastLength, 3);
		
		tempDir = transform.up;
		ChangePlayerNormFromCollidablePlatform(rays[4], hits[4], tempDir, Color.gray, rayCastLength, 4);
		
		tempDir = transform.up - transform.right / 2;
		ChangePlayerNormFromCollidablePlatform(rays[5], hits[5], tempDir, Color.green, rayCastLength, 5);
		
		tempDir = transform.up - transform.right;
		ChangePlayerNormFromCollidablePlatform(rays[6], hits[6], tempDir, Color.grey, rayCastLength, 6);
		
		tempDir = transform.up / 2 - transform.right;
		ChangePlayerNormFromCollidablePlatform(rays[7], hits[7], tempDir, Color.magenta, rayCastLength, 7);
		
		tempDir = -transform.right;
		ChangePlayerNormFromCollidablePlatform(rays[8], hits[8], tempDir, Color.red, rayCastLength, 8);
		
		tempDir = -transform.right - transform.up / 2;
		ChangePlayerNormFromCollidablePlatform(rays[9], hits[9], tempDir, Color.white, rayCastLength, 9);
		
		tempDir = -transform.right - transform.up;
		ChangePlayerNormFromCollidablePlatform(rays[10], hits[10], tempDir, Color.yellow, rayCastLength, 10);
		
		tempDir = -transform.right / 2 - transform.up;
		ChangePlayerNormFromCollidablePlatform(rays[11], hits[11], tempDir, Color.black, rayCastLength, 11);
		
		tempDir = -transform.up;
		ChangePlayerNormFromCollidablePlatform(rays[12], hits[12], tempDir, Color.blue, rayCastLength, 12);
		
		tempDir = -transform.up + transform.right / 2;
		ChangePlayerNormFromCollidablePlatform(rays[13], hits[13], tempDir, Color.gray, rayCastLength, 13);
		
		tempDir = -transform.up + transform.right;
		ChangePlayerNormFromCollidablePlatform(rays[14], hits[14], tempDir, Color.cyan, rayCastLength, 14);
		
		tempDir = -transform.up / 2 + transform.right;
		ChangePlayerNormFromCollidablePlatform(rays[15], hits[15], tempDir, Color.gray, rayCastLength, 15);

	}

	// Update is called once per frame
	void Update()
	{

#region Flip LeftRight

		if (bIsPlayerControlled)
		{
			if (Input.GetKeyUp("q"))
			{
				if (bFlipLeftRight)
					bFlipLeftRight = false;
				else
					bFlipLeftRight = true;
			}
		}

		// Normal gravity is restored every frame. Only a flip later in this frame, by a trigger or
		// by E, applies reverseDirGravityVal.
		gravityConst = gravityVal;
		if (bFlipPlayerFromTrig)
		{
			if (bFlipFlipsLAndR)
			{
				if (bFlipLeftRight)
					bFlipLeftRight = false;
				else
					bFlipLeftRight = true;
			}
			// Clearing the flag limits each trigger request to a single flip.
			if (bFlipPlayerFromTrig)
				bFlipPlayerFromTrig = false;
			
			if (bPlayerFlip)
			{
				playerNorm = -playerNorm;
				
				leftDir = Vector3.Cross(playerNorm, new Vector3(0, 0, -1)).normalized;
				leftDir = leftDir.normalized;
				
				rightDir = -leftDir;
				
				gravityConst = reverseDirGravityVal;

			}
		}

		if (bCollidingWithFlipPlatform && bIsPlayerControlled)
		{
			if (Input.GetKeyUp("e"))
			{
				bEIsTrig = true;

				if (bFlipFlipsLAndR)
				{
					if (bFlipLeftRight)
						bFlipLeftRight = false;
					else
						bFlipLeftRight = true;
				}
				if (bFlipPlayerFromTrig)
					bFlipPlayerFromTrig = false;
				
				if (bPlayerFlip)
				{
					playerNorm = -playerNorm;
					
					leftDir = Vector3.Cross(playerNorm, new Vector3(0, 0, -1)).normalized;
					leftDir = leftDir.normalized;
					
					rightDir = -leftDir;
					
					gravityConst = reverseDirGravityVal;

				}
			}
		}

#endregion
		


		// Rebuilt after the flip checks, so a flip in this frame already pulls toward the new
		// side.
		gravityVec = -gravityConst * rigidbody.mass * playerNorm;


#region Keyboard Movement
		// Keyboard control
		prevPlayerNorm = playerNorm;

		if (bMoveLeftRight)
		{
			// Once speed reaches maxVelocity, key forces stop, but gravity and auto-move still
			// apply.
			if (Mathf.Abs(rigidbody.velocity.magnitude) < maxVelocity)
			{
				// bFlipLeftRight swaps which key drives which direction.
				if (!bFlipLeftRight)
				{
					if (bIsPlayerControlled)
					{
						if (Input.GetKey("a") && bPlayerControl)
							rigidbody.AddForce(currMovementForce * leftDir * Time.deltaTime);
						if (Input.GetKey("d") && bPlayerControl)
							rigidbody.AddForce(currMovementForce * rightDir * Time.deltaTime);
					}
				}
				else if (bFlipLeftRight && bIsPlayerControlled)
				{
					if (Input.GetKey("d") && bPlayerControl)
						rigidbody.AddForce(currMovementForce * leftDir * Time.deltaTime);
					if (Input.GetKey("a") && bPlayerControl)
						rigidbody.AddForce(currMovementForce * rightDir * Time.deltaTime);
				}
			}

		}

		// Auto-move ignores bMoveLeftRight, the velocity cap and player control, and adds to any
		// key force.
		if (bAutoMoveRight)
		{
			rigidbody.AddForce(currMovementForce * rightDir * Time.deltaTime);
		}
		if (bAutoMoveLeft)
		{
			rigidbody.AddForce(currMovementForce * leftDir * Time.deltaTime);
		}

		// Points the cone's forward axis along rightDir and places the cone one unit along it,
		// since rightDir is normalized.
		Quaternion rot = Quaternion.LookRotation(rightDir);
		coneObjIndicatingForwardDir.transform.rotation = rot;
		coneObjIndicatingForwardDir.transform.position = transform.position + rightDir;
#endregion

		
		rigidbody.AddForce(gravityVec * Time.deltaTime);

	}

	/// <summary>
	/// Unity runs this as a coroutine. After an E flip it waits one frame, then clears bEIsTrig.
	/// Otherwise it rescans at once, which can replace playerNorm with the touched surface's
	/// normal.
	/// </summary>
	IEnumerator OnCollisionEnter()
	{
		if (bEIsTrig)
		{
			yield return null;
			bEIsTrig = false;
		}
		else
			RaycastForCollidablePlatforms();
	}

	/// <summary>
	/// Runs on every physics step of contact, so surface normals keep updating while the player
	/// slides along them.
	/// </summary>
	IEnumerator OnCollisionStay()
	{
		if (bEIsTrig)
		{
			yield return null;
			bEIsTrig = false;
		}
		else
			RaycastForCollidablePlatforms();
	}

	/// <summary>
	/// Leaving any collider clears the danger flag.
	/// </summary>
	void OnCollisionExit()
	{
		bCollideWithDanger = false;
	}

	/// <summary>
	/// Restores velocity, normal, directions and position. gravityConst and flip toggles such as
	/// bFlipLeftRight keep their current values.
	/// </summary>
	public void ResetPlayer()
	{
		rigidbody.velocity = new Vector3(0, 0, 0);

		playerNorm = playerNormStart;
		leftDir = Vector3.Cross(playerNorm, new Vector3(0, 0, -1)).normalized;
		leftDir = leftDir.normalized;
		rightDir = -leftDir;

		transform.position = playerStartPos;
		bCollideWithDanger = false;
	}
}
