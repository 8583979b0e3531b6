/*
 * Start, Update and Main are all empty, so attaching this component adds no behavior.
 */
using System;

[System.Serializable]
public class NewBehaviourScript : UnityEngine.MonoBehaviour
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
