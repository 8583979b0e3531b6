/*
 * Each frame, points newCamScript.tgtPos on cam at center while the player is strictly inside a
 * box bounded by A (left and top), B (right) and C (bottom).
 */
using System;

[System.Serializable]
public class ZCamBlockScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject A = null;
    public UnityEngine.GameObject B = null;
    public UnityEngine.GameObject C = null;
    public UnityEngine.GameObject D = null;
    public UnityEngine.GameObject Player = null;
    public UnityEngine.GameObject cam = null;
    public UnityEngine.GameObject center = null;

    public virtual void Update()
    {
        UnityEngine.Vector3 player_pos = Player.transform.position;
        // Edges count as outside, and leaving the box keeps the last target. For example, with A
        // at (0, 10), B.x 20 and C.y 0, a player at (5, 5) sets the target and one at (20, 5) does
        // not.
        if (!(player_pos.x >= B.transform.position.x))
        {
            if (!(player_pos.x <= A.transform.position.x))
            {
                if (!(player_pos.y <= C.transform.position.y))
                {
                    if (!(player_pos.y >= A.transform.position.y))
                    {
                        ((newCamScript)cam.GetComponent(typeof(newCamScript))).tgtPos = center.transform.position;
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }

}
