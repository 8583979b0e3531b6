/*
 * Hidden trigger paired with a MoveCamTriggerStart. Its hit stops the start trigger's easing,
 * drifts the camera toward MireRelCameraPosition for two seconds, then eases ZCameraScript's
 * offset back to the value the start trigger recorded. The collider turns off at the hit, so the
 * sequence starts once, and origDisplacementVec is re-read from StartTrig every frame.
 */
using System;
using UnityScript.Lang;

[System.Serializable]
public class MoveCamTriggerEnd : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject MainCam = null;
    public UnityEngine.GameObject StartTrig = null;
    public UnityEngine.Vector3 origDisplacementVec;
    /// <summary>
    /// Mode: 0 idle, 2 moving to MireRelCameraPosition, 1 restoring the offset.
    /// </summary>
    public int bChangeDisplacementVec;
    public float time2Seconds;
    public UnityEngine.Vector3 MireRelCameraPosition;

    public virtual void Start()
    {
        gameObject.renderer.enabled = false;
        origDisplacementVec = ((MoveCamTriggerStart)StartTrig.GetComponent(typeof(MoveCamTriggerStart))).origDisplacementVec;
    }

    public virtual void Update()
    {
        origDisplacementVec = ((MoveCamTriggerStart)StartTrig.GetComponent(typeof(MoveCamTriggerStart))).origDisplacementVec;
        if (bChangeDisplacementVec == 1)
        {
            // Eases ZCameraScript's follow offset back toward the recorded value; ZCameraScript
            // moves the camera by this offset while it is active. Arriving within 0.01 returns to
            // idle, since the easing only approaches the value.
            if ((((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector -
                origDisplacementVec).magnitude > 0.01f)
            {
                ((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector = UnityEngine.Vector3.Lerp(((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector, origDisplacementVec, UnityEngine.Time.deltaTime);
            }
            else
            {
                bChangeDisplacementVec = 0;
            }
        }
        else
        {
            if (bChangeDisplacementVec == 2)
            {
                // Unity's Vector3 inequality ignores tiny differences, so the position lerp stops
                // once the camera is effectively there, while the timer below keeps counting.
                if (MainCam.transform.position != MireRelCameraPosition)
                {
                    MainCam.transform.position = UnityEngine.Vector3.Lerp(MainCam.transform.position, MireRelCameraPosition, UnityEngine.Time.deltaTime);
                }
                // Counts scaled seconds and is never reset, so mode 1 begins about two seconds
                // after the hit (about 120 frames at 60 fps), and the count pauses while timeScale
                // is 0.
                time2Seconds += UnityEngine.Time.deltaTime;
                if (time2Seconds >= 2)
                {
                    bChangeDisplacementVec = 1;
                }
            }
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision c)
    {
        bChangeDisplacementVec = 2;
        gameObject.collider.enabled = false;
        ((MoveCamTriggerStart)StartTrig.GetComponent(typeof(MoveCamTriggerStart))).bChangeDisplacementVec = 0;
    }

    public virtual void Main()
    {

    }

}
