/*
 * Camera controller. While bIsBeingUpdatedByThisScript is on, it holds the camera at the followed
 * object's position minus displacementVector, setting x and y directly and easing z, with key 1
 * switching z to changeOfDisplacementVec. Other scripts clear the flag to take the camera over,
 * set it to give it back, and ease displacementVector itself. Update also handles debug scene
 * keys, quitting from menu levels and the Escape pause, and OnGUI draws the pause menu while
 * paused.
 */
using System;

[System.Serializable]
public class ZCameraScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 displacementVector;
    public UnityEngine.GameObject objectToFollow = null;
    public UnityEngine.Vector3 changeOfDisplacementVec;
    public bool bCameraOut;
    public bool bIsBeingUpdatedByThisScript;
    public bool bShowCursor;
    public bool bIsMenuLevel;
    public bool bPaused;
    public bool bShowHowToPlay;
    public bool bShowCredits;

    public ZCameraScript()
    {
        // The default offset puts the camera 10 units above the followed object and 50 units
        // toward lower z.
        displacementVector = new UnityEngine.Vector3(0, -10, 50);
        bIsBeingUpdatedByThisScript = true;
    }

    public virtual void Start()
    {
        if (objectToFollow == null)
        {
            // Used only when nothing was assigned; if no object has that name, objectToFollow
            // stays null and following throws in Update.
            objectToFollow = UnityEngine.GameObject.Find("PlayeR");
        }
    }

    public virtual void Update()
    {
        if (bPaused)
        {
            UnityEngine.Screen.showCursor = true;
        }
        else
        {
            UnityEngine.Screen.showCursor = false;
        }
        if (bIsBeingUpdatedByThisScript)
        {
            // x and y snap to target minus offset: an object at (3, 2, 0) with offset (0, -10, 50)
            // puts the camera at x 3, y 12.
            float newX = objectToFollow.transform.position.x - displacementVector.x;
            UnityEngine.Vector3 camPos = gameObject.transform.position;
            camPos.x = newX;
            gameObject.transform.position = camPos;
            float newY = objectToFollow.transform.position.y - displacementVector.y;
            camPos = gameObject.transform.position;
            camPos.y = newY;
            gameObject.transform.position = camPos;
            // Read only while following, so zoom cannot be toggled while another script owns the
            // camera.
            if (UnityEngine.Input.GetKeyDown("1"))
            {
                if (bCameraOut)
                {
                    bCameraOut = false;
                }
                else
                {
                    bCameraOut = true;
                }
            }
            if (bCameraOut)
            {
                // Only z changes, since x and y copy the position just set. With the object at z 0
                // and offset z 50 the target is -50, and at deltaTime 0.02 a 50-unit gap closes by
                // 1 per frame.
                UnityEngine.Vector3 outPos = new UnityEngine.Vector3();
                outPos.x = gameObject.transform.position.x;
                outPos.y = gameObject.transform.position.y;
                // Only the z of changeOfDisplacementVec is used.
                outPos.z = objectToFollow.transform.position.z - changeOfDisplacementVec.z;
                gameObject.transform.position = UnityEngine.Vector3.Lerp(gameObject.transform.position, outPos, UnityEngine.Time.deltaTime);
            }
            else
            {
                UnityEngine.Vector3 inPos = new UnityEngine.Vector3();
                inPos.x = gameObject.transform.position.x;
                inPos.y = gameObject.transform.position.y;
                inPos.z = objectToFollow.transform.position.z - displacementVector.z;
                gameObject.transform.position = UnityEngine.Vector3.Lerp(gameObject.transform.position, inPos, UnityEngine.Time.deltaTime);
            }
        }
        // Escape quits in menu levels, where pausing is off; elsewhere its release pauses.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape) && bIsMenuLevel)
        {
            UnityEngine.Application.Quit();
        }
        // Debug scene keys z, x, c, v, b, n, m and k load build indices 0 to 7 while held, in any
        // level and even while paused.
        if (UnityEngine.Input.GetKey("z"))
        {
            UnityEngine.Application.LoadLevel(0);
        }
        if (UnityEngine.Input.GetKey("x"))
        {
            UnityEngine.Application.LoadLevel(1);
        }
        if (UnityEngine.Input.GetKey("c"))
        {
            UnityEngine.Application.LoadLevel(2);
        }
        if (UnityEngine.Input.GetKey("v"))
        {
            UnityEngine.Application.LoadLevel(3);
        }
        if (UnityEngine.Input.GetKey("b"))
        {
            UnityEngine.Application.LoadLevel(4);
        }
        if (UnityEngine.Input.GetKey("n"))
        {
            UnityEngine.Application.LoadLevel(5);
        }
        if (UnityEngine.Input.GetKey("m"))
        {
            UnityEngine.Application.LoadLevel(6);
        }
        if (UnityEngine.Input.GetKey("k"))
        {
            UnityEngine.Application.LoadLevel(7);
        }
        if (!bIsMenuLevel)
        {
            // Pause toggles on Escape release; timeScale 0 freezes every deltaTime-based lerp in
            // these scripts, while Update and OnGUI keep running.
            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && !bPaused)
            {
                bPaused = true;
                UnityEngine.Time.timeScale = 0;
            }
            else
            {
                if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && bPaused)
                {
                    bPaused = false;
                    UnityEngine.Time.timeScale = 1;
                }
            }
            UnityEngine.Debug.Log(bPaused);
        }
    }

    public virtual void OnGUI()
    {
        if (bPaused)
        {
            // Everything is laid out in a group offset by (10, 10): the menu column is 100 pixels
            // wide and the side panels start at x 100.
            UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(10, 10, 1000, 1000));
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 20, 100, 300), "Pause Menu");
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 50, 100, 50), "Restart"))
            {
                // timeScale is global and survives a scene load, so each exit from the menu sets
                // it back to 1 before loading or quitting; otherwise the new scene would start
                // frozen.
                bPaused = false;
                UnityEngine.Time.timeScale = 1;
                UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 100, 100, 50), "How To Play") && !bShowCredits)
            {
                bShowHowToPlay = true;
            }
            // Each panel's button is ignored while the other panel is open, so the two never overlap.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 150, 100, 50), "Credits") && !bShowHowToPlay)
            {
                bShowCredits = true;
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 200, 100, 50), "Main Menu"))
            {
                bPaused = false;
                UnityEngine.Time.timeScale = 1;
                UnityEngine.Application.LoadLevel(0);
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 250, 100, 50), "Quit"))
            {
                bPaused = false;
                UnityEngine.Time.timeScale = 1;
                UnityEngine.Application.Quit();
            }
            // Panel lines are buttons whose clicks are ignored. Only Close clears the flag, so a
            // panel still open when Escape unpauses shows again at the next pause.
            if (bShowHowToPlay)
            {
                UnityEngine.GUI.Box(new UnityEngine.Rect(100, 20, 200, 300), "How To Play");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 50, 200, 50), "Forward: D, Backward: A");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 100, 200, 50), "Flip on flippable platforms: E");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 150, 200, 50), "Zoom out camera: 1");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 200, 200, 50), "Flip left and right: Q");
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(100, 250, 200, 50), "Close"))
                {
                    bShowHowToPlay = false;
                }
            }
            if (bShowCredits)
            {
                UnityEngine.GUI.Box(new UnityEngine.Rect(100, 20, 300, 300), "Credits");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 50, 300, 50), "President: Alex Morgan");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 100, 300, 50), "Instructor: Sam Taylor");
                UnityEngine.GUI.Button(new UnityEngine.Rect(100, 150, 300, 50), "A Game by: Jordan Reyes");
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(100, 200, 300, 50), "Close"))
                {
                    bShowCredits = false;
                }
            }
            UnityEngine.GUI.EndGroup();
        }
    }

    public virtual void Main()
    {
    }

}
