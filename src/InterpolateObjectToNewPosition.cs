/*
 * Hidden trigger that, when hit, takes the camera away from ZCameraScript's following and eases it
 * toward newPos. OnCollisionEnter starts the move, disables this collider and clears the camera's
 * follow flag. Update re-enables the collider on arrival, and drops the move whenever that flag is
 * true again, as TriggerV2 sets it.
 */
using System;
using UnityScript.Lang;

[System.Serializable]
public class InterpolateObjectToNewPosition : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject cam = null;
    public UnityEngine.Transform oldPos = null;
    public UnityEngine.Transform newPos = null;
    public bool bGoToNewPos;
    public bool bGoToOldPos;
    public UnityEngine.GameObject Player = null;

    public virtual void Start()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
        if (bGoToNewPos)
        {
            if ((cam.transform.position - newPos.position).magnitude > 0.01f)
            {
                // Lerp with t = deltaTime closes that fraction of the remaining gap each frame: a
                // 5-unit gap at deltaTime 0.02 shrinks to 4.9, so motion slows near the end.
                cam.transform.position = UnityEngine.Vector3.Lerp(cam.transform.position, newPos.position, UnityEngine.Time.deltaTime);
            }
            else
            {
                // Arriving within 0.01 ends the move, since the easing only approaches newPos.
                bGoToNewPos = false;
                gameObject.collider.enabled = true;
            }
        }
        if (((ZCameraScript)(cam.GetComponent(typeof(ZCameraScript))))
                .bIsBeingUpdatedByThisScript)
        {
            bGoToNewPos = false;
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision c)
    {
        bGoToNewPos = true;
        gameObject.collider.enabled = false;
        ((ZCameraScript)(cam.GetComponent(typeof(ZCameraScript))))
            .bIsBeingUpdatedByThisScript = false;
    }

    public virtual void Main()
    {

    }

}
