/*
 * Hidden trigger that, on its first hit, records ZCameraScript's current follow offset and then
 * eases that offset toward newDisplacementVec every frame. A later hit eases it back to the
 * recorded value and then idles. MoveCamTriggerEnd reads the recorded value and stops this easing
 * by setting the mode to 0.
 */
using System;

[System.Serializable]
public class MoveCamTriggerStart : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject MainCam = null;
    public UnityEngine.Vector3 newDisplacementVec;
    public UnityEngine.Vector3 origDisplacementVec;
    public int bChangeDisplacementVec;
    public bool bTriggered;

    public virtual void Start()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
        // Mode 1 never ends by itself; it keeps easing until another script changes the mode.
        if (bChangeDisplacementVec == 1)
        {
            if (((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector !=
                newDisplacementVec)
            {
                ((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector = UnityEngine.Vector3.Lerp(((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector, newDisplacementVec, UnityEngine.Time.deltaTime);
            }
        }
        else
        {
            if (bChangeDisplacementVec == 2)
            {
                // Vector3 inequality tolerates tiny differences, so the lerp, which only
                // approaches its target, eventually counts as arrived and the mode drops to 0.
                if (((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector !=
                    origDisplacementVec)
                {
                    ((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector = UnityEngine.Vector3.Lerp(((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector, origDisplacementVec, UnityEngine.Time.deltaTime);
                }
                else
                {
                    bChangeDisplacementVec = 0;
                }
            }
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision c)
    {
        if (!bTriggered)
        {
            origDisplacementVec = ((ZCameraScript)MainCam.GetComponent(typeof(ZCameraScript))).displacementVector;
            bChangeDisplacementVec = 1;
            bTriggered = true;
        }
        else
        {
            if (bTriggered)
            {
                bChangeDisplacementVec = 2;
            }
        }
        // Runs on every hit, so any further call needs the collider enabled again.
        gameObject.collider.enabled = false;
    }

    public virtual void Main()
    {

    }

}
