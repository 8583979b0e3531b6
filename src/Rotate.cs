/*
 * Turns its object by rotateVec degrees about its own axes every frame; the step is not scaled by
 * deltaTime, so the spin speed follows the frame rate.
 */
using System;

[System.Serializable]
public class Rotate : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 rotateVec;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        gameObject.transform.Rotate(rotateVec);
    }

    public virtual void Main()
    {

    }

}
