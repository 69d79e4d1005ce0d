/*
 * Holds its object just above the top of the main orthographic camera's view for about two
 * seconds, then stops the child karlar emitter and lets the object fall and spin until it passes
 * below y = -2, where it is destroyed. Update does nothing while MainScript's pauseGameMenu
 * reports gamePaused or main reports dalkesMod. Super deactivates the object and turns karlar
 * emission back on, with autodestruct set on its ParticleAnimator.
 */
using System;
using UnityEngine;
[Serializable]
public class kartopu : MonoBehaviour
{
    private bool start;
    private float ktimer;
    private float yuvarla;
    private GameObject mainScript;
    public kartopu()
    {
        start = true;
    }
    public virtual void Start()
    {
        ktimer = Time.time + 2;
        // This is a fixed spin in degrees applied once per frame during the fall.
        yuvarla = UnityEngine.Random.Range(-5f, 5f);
        mainScript = GameObject.Find("MainScript");
    }
    public virtual void Update()
    {
        if (!((pauseGameMenu)mainScript.GetComponent(typeof(pauseGameMenu))).gamePaused && !((main)mainScript.GetComponent(typeof(main))).dalkesMod)
        {
            if (start)
            {
                // The view's top edge is the camera's y plus orthographicSize, so the extra 0.4
                // places the object just beyond it.
                transform.position = new Vector3(transform.position.x, Camera.mainCamera.orthographicSize + Camera.mainCamera.transform.position.y + 0.4f, transform.position.z);
                if (Time.time > ktimer && ktimer > 0)
                {
                    start = false;
                    transform.Find("karlar").particleEmitter.emit = false;
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * 2.5f, transform.position.z);
                transform.Rotate(0, 0, yuvarla);
                if (transform.position.y < -2)
                {
                    Destroy(transform.gameObject);
                }
            }
        }
    }
    public virtual void Super()
    {
        transform.gameObject.active = false;
        ((ParticleAnimator)transform.Find("karlar").GetComponent(typeof(ParticleAnimator))).autodestruct = true;
        transform.Find("karlar").particleEmitter.emit = true;
    }
    public virtual void Main()
    {
    }
}
