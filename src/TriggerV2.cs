/*
 * Hidden trigger whose hit stops the player's auto-move, requests one flip and starts pulling the
 * camera toward the player. Once the camera's z passes -40, it hands the camera back to
 * ZCameraScript's following.
 */
using System;
using UnityScript.Lang;

[System.Serializable]
public class TriggerV2 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject cam = null;
    public UnityEngine.Transform newPos = null;
    public bool bGoToNewPos;
    public bool bGoToOldPos;
    public UnityEngine.GameObject Player = null;
    public bool bFlipPlayer;
    public bool bMoveCamTowardsPlayer;

    public virtual void Start()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
        if (bFlipPlayer)
        {
            ((ZPlayerScript)Player.GetComponent(typeof(ZPlayerScript))).bFlipPlayerFromTrig = true;
            bFlipPlayer = false;
        }
        if (bMoveCamTowardsPlayer)
        {
            // Each axis closes 2 * deltaTime of its gap per frame, so at deltaTime 0.02 a 10-unit
            // gap shrinks by 0.4; axes are written one by one because transform.position returns a
            // copy.
            float newX = UnityEngine.Mathf.Lerp(cam.transform.position.x, Player.transform.position.x, 2 * UnityEngine.Time.deltaTime);
            UnityEngine.Vector3 camPos = cam.transform.position;
            camPos.x = newX;
            cam.transform.position = camPos;
            float newY = UnityEngine.Mathf.Lerp(cam.transform.position.y, Player.transform.position.y, 2 * UnityEngine.Time.deltaTime);
            camPos = cam.transform.position;
            camPos.y = newY;
            cam.transform.position = camPos;
            float newZ = UnityEngine.Mathf.Lerp(cam.transform.position.z, Player.transform.position.z, 2 * UnityEngine.Time.deltaTime);
            camPos = cam.transform.position;
            camPos.z = newZ;
            cam.transform.position = camPos;
            // Needs the player's z above -40, since the camera only approaches it; setting the
            // follow flag also makes InterpolateObjectToNewPosition drop its move.
            if (cam.transform.position.z > -40)
            {
                ((ZCameraScript)cam.GetComponent(typeof(ZCameraScript))).bIsBeingUpdatedByThisScript = true;
                bMoveCamTowardsPlayer = false;
            }
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision c)
    {
        bFlipPlayer = true;
        gameObject.collider.enabled = false;
        bMoveCamTowardsPlayer = true;
        ((ZPlayerScript)Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveRight = false;
        ((ZPlayerScript)Player.GetComponent(typeof(ZPlayerScript))).bAutoMoveLeft = false;
    }

    public virtual void Main()
    {

    }

}
