/*
 * At startup clears bIsPlayerControlled on the player's ZPlayerScript, turning off its Q toggle, E
 * flip and A/D forces; Update does nothing.
 */
using System;

[System.Serializable]
public class MoveplayerInDirectionAutomatically : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Player = null;

    public virtual void Start()
    {
        ((ZPlayerScript)Player.GetComponent(typeof(ZPlayerScript))).bIsPlayerControlled = false;
    }

    public virtual void Update()
    {

    }

    public virtual void Main()
    {

    }

}
