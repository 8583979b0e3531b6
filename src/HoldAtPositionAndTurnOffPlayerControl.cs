/*
 * A MonoBehaviour whose Start, Update and Main bodies are all empty, so it does nothing at run
 * time.
 */
using System;

[System.Serializable]
public class HoldAtPositionAndTurnOffPlayerControl : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }

    public virtual void Main()
    {

    }

}
