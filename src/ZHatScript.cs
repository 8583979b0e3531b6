/*
 * Each frame puts its object howFarFromPlayer units from the player along ZPlayerScript's
 * playerNorm, with its forward axis pointing back along -playerNorm.
 */
using System;

[System.Serializable]
public class ZHatScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Player = null;
    public UnityEngine.Vector3 newPos;
    public float deltaTimePortion;
    public float howFarFromPlayer;

    public ZHatScript()
    {
        howFarFromPlayer = 1.5f;
    }

    public virtual void Update()
    {
        ZPlayerScript playerScript = (ZPlayerScript)Player.GetComponent("ZPlayerScript");
        // Example: a player at the origin with normal (0, 1, 0) places it at (0, 1.5, 0), facing
        // down.
        newPos = Player.transform.position + howFarFromPlayer * playerScript.playerNorm.normalized;
        gameObject.transform.position = newPos;
        gameObject.transform.forward = -playerScript.playerNorm;
    }

    public virtual void Main()
    {
    }

}
