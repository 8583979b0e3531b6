/*
 * Rigidbody player controller for walking on surfaces of any orientation: playerNorm serves as up,
 * a gravity force is added each frame along -playerNorm, and leftDir and rightDir are derived from
 * it for movement. Sixteen short raycasts, run in Start and on every collision enter and stay,
 * adopt the normal of a nearby surface tagged GravityChanger or CausesDamage. Update then handles,
 * in order, the Q key swap, the E flip or a flip requested through bFlipPlayerFromTrig, capped A/D
 * forces, auto-move forces, the forward-indicator cone and the gravity force. ResetPlayer returns
 * the player to its recorded start state.
 */
using System;
using UnityScript.Lang;

[System.Serializable]
public class ZPlayerScript : UnityEngine.MonoBehaviour
{
    public int currMovementForce;
    /// <summary>
    /// Compared with the rigidbody's speed: at 149 input still pushes, and at 150 or more it does
    /// not; auto-move and gravity ignore the cap.
    /// </summary>
    public int maxVelocity;
    public float gravityVal;
    public float reverseDirGravityVal;
    public bool bDrawDebugRays;
    public float rayCastLength;
    public UnityEngine.GameObject coneObjIndicatingForwardDir = null;
    /// <summary>
    /// Gates only the A/D forces; bIsPlayerControlled also gates the Q toggle and E flips.
    /// </summary>
    public bool bPlayerControl;
    public bool bPlayerFlip;
    public bool bFlipLeftRight;
    public bool bIsPlayerControlled;
    public bool bFlipFlipsLAndR;
    /// <summary>
    /// Set by TriggerV2 to force one flip even without player control; Update clears it after use.
    /// </summary>
    public bool bFlipPlayerFromTrig;
    public bool bAutoMoveRight;
    public bool bAutoMoveLeft;

    public UnityEngine.Vector3 prevPlayerNorm;
    public UnityEngine.Vector3 playerNorm;
    public UnityEngine.Vector3 playerNormStart;

    /// <summary>
    /// True while the last tagged surface found is CausesDamage; cleared on collision exit and by
    /// ResetPlayer.
    /// </summary>
    public bool bCollideWithDanger;

    private bool bMoveLeftRight;

    /// <summary>
    /// RaycastForCollidablePlatforms reads entries 0 to 15, so Start must fill both arrays before
    /// the first scan.
    /// </summary>
    private UnityScript.Lang.Array rays = null;

    private UnityScript.Lang.Array hits = null;

    private UnityEngine.Vector3 gravityVec;

    private float gravityConst;
    public UnityEngine.Vector3 playerStartPos;
    public UnityEngine.Vector3 leftDir;
    public UnityEngine.Vector3 rightDir;

    public ZPlayerScript()
    {
        currMovementForce = 50;
        maxVelocity = 150;
        gravityVal = 9.8f;
        reverseDirGravityVal = 50;
        bDrawDebugRays = true;
        rayCastLength = 1f;
        bPlayerControl = true;
        bPlayerFlip = true;
        bIsPlayerControlled = true;
        leftDir = new UnityEngine.Vector3(-1, 0, 0);
        rays = new UnityScript.Lang.Array();
        hits = new UnityScript.Lang.Array();
    }

    public virtual void Start()
    {
        playerStartPos = gameObject.transform.position;
        UnityEngine.Ray ray = new UnityEngine.Ray(gameObject.transform.position, gameObject.transform.right);
        UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
        UnityEngine.Physics.Raycast(ray, out hit);
        // The same ray and hit fill all 16 slots; their values do not shape later casts, since the
        // ray is rebuilt and Raycast overwrites the hit.
        for (int i = 0; i < 16; i++)
        {
            rays.push(ray);
            hits.push(hit);
        }
        playerNorm = new UnityEngine.Vector3(0, 1, 0);
        // Scans from the default up so a tagged surface within reach at spawn can replace it; the
        // outcome becomes playerNormStart for ResetPlayer.
        RaycastForCollidablePlatforms();
        playerNormStart = playerNorm;
        gravityVec = -gravityVal * playerNorm * gameObject.rigidbody.mass;
        gravityConst = gravityVal;
        rightDir = -leftDir;
        bMoveLeftRight = true;
    }

    /// <summary>
    /// Casts from the player's position along rayDir for distToCast units. If the nearest collider
    /// hit is tagged GravityChanger or CausesDamage, its normal becomes up, and left, right,
    /// gravity strength and the danger flag are rebuilt; misses and untagged hits change nothing.
    /// Only rayDir and distToCast shape the cast, because the ray passed in is replaced.
    /// </summary>
    public virtual void ChangePlayerNormFromCollidablePlatform(UnityEngine.Ray ray, UnityEngine.RaycastHit hit, UnityEngine.Vector3 rayDir, UnityEngine.Color color, float distToCast, int rayNum)
    {
        ray = new UnityEngine.Ray(gameObject.transform.position, rayDir.normalized);
        // Only the drawing depends on bDrawDebugRays; the cast and normal changes always run.
        if (bDrawDebugRays)
        {
            UnityEngine.Debug.DrawRay(gameObject.transform.position,
                                      rayDir.normalized * distToCast, color);
        }
        if (UnityEngine.Physics.Raycast(ray, out hit, distToCast))
        {
            if (hit.collider.tag == "GravityChanger" || hit.collider.tag == "CausesDamage")
            {
                playerNorm = hit.normal.normalized;
                // left = normal × (0, 0, -1): normal (0, 1, 0) gives (-1, 0, 0), and a wall normal
                // (1, 0, 0) gives (0, 1, 0), so right is (0, -1, 0). A normal along z gives zero,
                // and then A and D add no force.
                leftDir = UnityEngine.Vector3.Cross(playerNorm, new UnityEngine.Vector3(0, 0, -1)).normalized;
                leftDir = leftDir.normalized;
                rightDir = -leftDir;
                gravityConst = gravityVal;
                bMoveLeftRight = true;
                if (hit.collider.tag == "CausesDamage")
                {
                    bCollideWithDanger = true;
                }
                else
                {
                    bCollideWithDanger = false;
                }
            }
        }
    }

    /// <summary>
    /// Sixteen rays circle the player in its local right-up plane, from right through up, left and
    /// down; directions are normalized inside, so each reaches rayCastLength. Each tagged hit
    /// overwrites the previous one, so the last ray in this order that hits a tagged surface
    /// decides playerNorm and the danger flag.
    /// </summary>
    public virtual void RaycastForCollidablePlatforms()
    {
        UnityEngine.Vector3 rayDir = gameObject.transform.right;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[0], (UnityEngine.RaycastHit)hits[0], rayDir,
                                               UnityEngine.Color.black, rayCastLength, 0);
        rayDir = gameObject.transform.right + gameObject.transform.up / 2;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[1], (UnityEngine.RaycastHit)hits[1], rayDir,
                                               UnityEngine.Color.blue, rayCastLength, 1);
        rayDir = gameObject.transform.right + gameObject.transform.up;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[2], (UnityEngine.RaycastHit)hits[2], rayDir,
                                               UnityEngine.Color.gray, rayCastLength, 2);
        rayDir = gameObject.transform.right / 2 + gameObject.transform.up;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[3], (UnityEngine.RaycastHit)hits[3], rayDir,
                                               UnityEngine.Color.cyan, rayCastLength, 3);
        rayDir = gameObject.transform.up;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[4], (UnityEngine.RaycastHit)hits[4], rayDir,
                                               UnityEngine.Color.gray, rayCastLength, 4);
        rayDir = gameObject.transform.up - gameObject.transform.right / 2;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[5], (UnityEngine.RaycastHit)hits[5], rayDir,
                                               UnityEngine.Color.green, rayCastLength, 5);
        rayDir = gameObject.transform.up - gameObject.transform.right;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[6], (UnityEngine.RaycastHit)hits[6], rayDir,
                                               UnityEngine.Color.grey, rayCastLength, 6);
        rayDir = gameObject.transform.up / 2 - gameObject.transform.right;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[7], (UnityEngine.RaycastHit)hits[7], rayDir,
                                               UnityEngine.Color.magenta, rayCastLength, 7);
        rayDir = -gameObject.transform.right;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[8], (UnityEngine.RaycastHit)hits[8], rayDir,
                                               UnityEngine.Color.red, rayCastLength, 8);
        rayDir = -gameObject.transform.right - gameObject.transform.up / 2;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[9], (UnityEngine.RaycastHit)hits[9], rayDir,
                                               UnityEngine.Color.white, rayCastLength, 9);
        rayDir = -gameObject.transform.right - gameObject.transform.up;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[10], (UnityEngine.RaycastHit)hits[10], rayDir,
                                               UnityEngine.Color.yellow, rayCastLength, 10);
        rayDir = -gameObject.transform.right / 2 - gameObject.transform.up;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[11], (UnityEngine.RaycastHit)hits[11], rayDir,
                                               UnityEngine.Color.black, rayCastLength, 11);
        rayDir = -gameObject.transform.up;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[12], (UnityEngine.RaycastHit)hits[12], rayDir,
                                               UnityEngine.Color.blue, rayCastLength, 12);
        rayDir = -gameObject.transform.up + gameObject.transform.right / 2;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[13], (UnityEngine.RaycastHit)hits[13], rayDir,
                                               UnityEngine.Color.gray, rayCastLength, 13);
        rayDir = -gameObject.transform.up + gameObject.transform.right;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[14], (UnityEngine.RaycastHit)hits[14], rayDir,
                                               UnityEngine.Color.cyan, rayCastLength, 14);
        rayDir = -gameObject.transform.up / 2 + gameObject.transform.right;
        ChangePlayerNormFromCollidablePlatform((UnityEngine.Ray)rays[15], (UnityEngine.RaycastHit)hits[15], rayDir,
                                               UnityEngine.Color.gray, rayCastLength, 15);
    }

    public virtual void Update()
    {
        if (bIsPlayerControlled)
        {
            if (UnityEngine.Input.GetKeyUp("q"))
            {
                if (bFlipLeftRight)
                {
                    bFlipLeftRight = false;
                }
                else
                {
                    bFlipLeftRight = true;
                }
            }
        }
        // GetKeyUp fires once per release, so one press flips once; a trigger request flips even
        // without player control.
        if (UnityEngine.Input.GetKeyUp("e") || bFlipPlayerFromTrig)
        {
            // Optional: a flip also swaps left and right so the keys keep their on-screen
            // direction; E without control flips nothing, so it swaps nothing.
            if (bFlipFlipsLAndR && (bIsPlayerControlled || bFlipPlayerFromTrig))
            {
                if (bFlipLeftRight)
                {
                    bFlipLeftRight = false;
                }
                else
                {
                    bFlipLeftRight = true;
                }
            }
            if (bPlayerFlip)
            {
                if (bIsPlayerControlled || bFlipPlayerFromTrig)
                {
                    // Negating up swaps left and right too: up (0, -1, 0) gives left (1, 0, 0).
                    playerNorm = -playerNorm;
                    leftDir = UnityEngine.Vector3.Cross(playerNorm, new UnityEngine.Vector3(0, 0, -1)).normalized;
                    leftDir = leftDir.normalized;
                    rightDir = -leftDir;
                    // For this one Update, gravity pulls along the old up, away from the surface
                    // the player stood on, at 50 instead of 9.8 per unit mass with the defaults.
                    gravityConst = reverseDirGravityVal;
                }
            }
            if (bFlipPlayerFromTrig)
            {
                bFlipPlayerFromTrig = false;
            }
        }
        else
        {
            // Any frame without a flip request restores normal strength, which limits the strong
            // pull to one frame.
            gravityConst = gravityVal;
        }
        // Uses this frame's normal and strength; multiplying by mass makes the acceleration equal
        // gravityConst whatever the mass.
        gravityVec = -gravityConst * gameObject.rigidbody.mass * playerNorm;
        prevPlayerNorm = playerNorm;
        if (bMoveLeftRight)
        {
            if (UnityEngine.Mathf.Abs(gameObject.rigidbody.velocity.magnitude) < maxVelocity)
            {
                if (!bFlipLeftRight)
                {
                    if (bIsPlayerControlled)
                    {
                        if (UnityEngine.Input.GetKey("a") && bPlayerControl)
                        {
                            gameObject.rigidbody.AddForce(currMovementForce * leftDir);
                        }
                        if (UnityEngine.Input.GetKey("d") && bPlayerControl)
                        {
                            gameObject.rigidbody.AddForce(currMovementForce * rightDir);
                        }
                    }
                }
                else
                {
                    if (bFlipLeftRight)
                    {
                        if (bIsPlayerControlled)
                        {
                            if (UnityEngine.Input.GetKey("d") && bPlayerControl)
                            {
                                gameObject.rigidbody.AddForce(currMovementForce * leftDir);
                            }
                            if (UnityEngine.Input.GetKey("a") && bPlayerControl)
                            {
                                gameObject.rigidbody.AddForce(currMovementForce * rightDir);
                            }
                        }
                    }
                }
            }
        }
        // Auto-move ignores the speed cap and all control flags, so both directions at once cancel
        // out; TriggerV2 clears both on its hit.
        if (bAutoMoveRight)
        {
            gameObject.rigidbody.AddForce(currMovementForce * rightDir);
        }
        if (bAutoMoveLeft)
        {
            gameObject.rigidbody.AddForce(currMovementForce * leftDir);
        }
        UnityEngine.Quaternion coneRot = UnityEngine.Quaternion.LookRotation(rightDir);
        coneObjIndicatingForwardDir.transform.rotation = coneRot;
        // The cone must be assigned; it sits at the player's position plus rightDir and faces
        // along rightDir.
        coneObjIndicatingForwardDir.transform.position = gameObject.transform.position + rightDir;
        gameObject.rigidbody.AddForce(gravityVec);
    }

    public virtual void OnCollisionEnter()
    {
        RaycastForCollidablePlatforms();
    }

    /// <summary>
    /// Re-scanning during contact lets up follow a surface that bends or turns under the player.
    /// </summary>
    public virtual void OnCollisionStay()
    {
        RaycastForCollidablePlatforms();
    }

    /// <summary>
    /// Cleared on leaving any collision, even if another contact remains; the next stay scan can
    /// set it again.
    /// </summary>
    public virtual void OnCollisionExit()
    {
        bCollideWithDanger = false;
    }

    /// <summary>
    /// Restores the start position, start normal and derived directions and zeroes velocity;
    /// bFlipLeftRight, the auto-move flags and gravityConst keep their values.
    /// </summary>
    public virtual void ResetPlayer()
    {
        gameObject.rigidbody.velocity = new UnityEngine.Vector3(0, 0, 0);
        playerNorm = playerNormStart;
        leftDir = UnityEngine.Vector3.Cross(playerNorm, new UnityEngine.Vector3(0, 0, -1)).normalized;
        leftDir = leftDir.normalized;
        rightDir = -leftDir;
        gameObject.transform.position = playerStartPos;
        bCollideWithDanger = false;
    }

    public virtual void Main()
    {
    }
}
