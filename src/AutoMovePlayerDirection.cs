/*
 * Holds a player reference and an untyped field; its Start, Update and Main bodies are empty, so
 * it does nothing at run time.
 */
using System;

[System.Serializable]
public class AutoMovePlayerDirection : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject player = null;
    public object moveDirForceToAdd = null;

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
