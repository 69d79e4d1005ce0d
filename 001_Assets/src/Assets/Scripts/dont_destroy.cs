/*
 * Keeps this object alive across scene loads once Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class dont_destroy : MonoBehaviour
{
    public virtual void Start() => DontDestroyOnLoad(this);
}
