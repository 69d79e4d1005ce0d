/*
 * Spins its object 0.2 degrees about z each frame, ignoring pause.
 */
using System;
using UnityEngine;
[Serializable]
public class gunes : MonoBehaviour
{
    public gunes()
    {
    }
    public virtual void Update()
    {
        transform.Rotate(0, 0, 0.2f);
    }
    public virtual void Main()
    {
    }
}
