/*
 * Turns a press and release on this GUITexture into a tap; horizontal drift of more than 5 pixels
 * cancels it. The country_lock button asks tropikMain, found on the StoreKitManager object, to buy
 * the tropik product unless its guiLock is set. The sales_btn_ok button closes the popup and
 * clears that lock.
 */
using UnityEngine;

public class tropikButton : MonoBehaviour
{
	private GUITexture gui;
	private string guiName;
	private bool oneTouch;
	private float mousePosX;
	private GameObject mainScript;
	
	void Start()
	{
		mainScript = GameObject.Find("StoreKitManager");
		gui = GetComponent<GUITexture>();
	}
	
    void Update()
    {
		if (gui.enabled)
		{
	        if (Input.GetMouseButtonDown(0) && gui.HitTest(Input.mousePosition))
			{
				guiName = transform.name;
				mousePosX = Input.mousePosition.x;
				oneTouch = true;
			}
			
			if (Input.GetMouseButton(0))
	        {
	            if (Mathf.Abs(mousePosX - Input.mousePosition.x) > 5)
				{
					oneTouch = false;
				}
	        }
	
			if (Input.GetMouseButtonUp(0))
			{
				if (gui.HitTest(Input.mousePosition) && guiName == transform.name && oneTouch)
				{
					if (transform.name == "country_lock" && !mainScript.GetComponent<tropikMain>().guiLock)
					{
						mainScript.GetComponent<tropikMain>().Satis("tropik");
					}
					if (transform.name == "sales_btn_ok")
					{
						Close();
						mainScript.GetComponent<tropikMain>().guiLock = false;
					}
				}
				else
				{
					guiName = string.Empty;
				}
			}
		}
    }
    
    /// <summary>
    /// Plays the close clip on the grandparent, the menu root above the button's container.
    /// </summary>
    void Close()
    {
        transform.parent.parent.animation.clip = transform.parent.parent.animation.GetClip("menu_close");
        transform.parent.parent.animation.Play();
    }
}
