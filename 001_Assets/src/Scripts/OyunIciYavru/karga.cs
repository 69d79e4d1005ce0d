/*
 * Moves its object back and forth across the horizontal span of the Zemin collider, optionally
 * bobbing on a sine wave around its starting height, and plays its audio at random intervals. Each
 * Update does nothing while MainScript's pauseGameMenu reports gamePaused or its main component
 * reports dalkesMod. Start must run first because it caches those objects and the base height.
 */
using System;
using UnityEngine;
[Serializable]
public class karga : MonoBehaviour
{
    public bool sinus;
    private float hiz;
    private bool sag;
    private GameObject zemin;
    private float gakTimer;
    private float posy;
    private GameObject mainScript;
    public karga()
    {
        hiz = 0.3f;
    }
    public virtual void Start()
    {
        zemin = GameObject.Find("Zemin");
        mainScript = GameObject.Find("MainScript");
        posy = transform.position.y;
        // Each instance gets a speed between 0.15 and 0.45 units per second around the 0.3 base.
        hiz += UnityEngine.Random.Range(-0.15f, 0.15f);
    }
    public virtual void Update()
    {
        if (!((pauseGameMenu)mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused && !((main)mainScript.GetComponent(typeof(main))).dalkesMod)
        {
            if (sag)
            {
                transform.position = new Vector3(transform.position.x + hiz * Time.deltaTime, transform.position.y, transform.position.z);
                if (sinus)
                {
                    // Height is computed from x rather than from time, so it swings one third of a
                    // unit around posy.
                    transform.position = new Vector3(transform.position.x, posy + Mathf.Sin(transform.position.x * 4) / 3, transform.position.z);
                }
                if (transform.position.x > zemin.collider.bounds.max.x)
                {
                    sag = false;
                    // Only the sign of the x scale changes, which mirrors the object to face its
                    // new direction.
                    transform.localScale = new Vector3(87.19059f, transform.localScale.y, transform.localScale.z);
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x - hiz * Time.deltaTime, transform.position.y, transform.position.z);
                if (sinus)
                {
                    transform.position = new Vector3(transform.position.x, posy + Mathf.Sin(transform.position.x * 4) / 3, transform.position.z);
                }
                if (transform.position.x < zemin.collider.bounds.min.x)
                {
                    sag = true;
                    transform.localScale = new Vector3(-87.19059f, transform.localScale.y, transform.localScale.z);
                }
            }
            // gakTimer starts at zero, so the first sound plays on the first unpaused frame, and
            // later gaps are 2 to 4 seconds.
            if (Time.time > gakTimer)
            {
                audio.Play();
                gakTimer = Time.time + UnityEngine.Random.Range(2f, 4f);
            }
        }
    }
    public virtual void Main()
    {
    }
}
