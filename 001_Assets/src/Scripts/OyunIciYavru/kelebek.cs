/*
 * Moves its object in a random walk, adding up to 0.005 units on x and y each unpaused frame,
 * starting from where it began.
 */
using System;
using UnityEngine;
[Serializable]
public class kelebek : MonoBehaviour
{
    private float minX;
    private float maxX;
    private Vector3 pos;
    private GameObject mainScript;
    public kelebek()
    {
    }
    public virtual void Start()
    {
        mainScript = GameObject.Find("MainScript");
        minX = GameObject.Find("Zemin").collider.bounds.min.x;
        maxX = GameObject.Find("Zemin").collider.bounds.max.x;
        // Drift builds up in pos, which is written to the transform each frame and never read back
        // from it.
        pos = transform.position;
    }
    public virtual void Update()
    {
        if (!((pauseGameMenu)mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused && !((main)mainScript.GetComponent(typeof(main))).dalkesMod)
        {
            pos.x = pos.x + UnityEngine.Random.Range(-0.005f, 0.005f);
            pos.y = pos.y + UnityEngine.Random.Range(-0.005f, 0.005f);
            transform.position = pos;
        }
    }
    public virtual void Main()
    {
    }
}
