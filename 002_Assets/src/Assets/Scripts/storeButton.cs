/*
 * Turns this GUITexture into a tap button whose action depends on the object's name. A press over
 * the texture arms the button. Dragging more than 5 pixels horizontally cancels it. Releasing over
 * it runs the action. Product buttons pass an identifier to Satis on the storeMain component of
 * the StoreKitManager object and then close the menu. The back button loads the stored last scene.
 * Cancel buttons close the menu and clear storeMain.guiLock.
 */
using UnityEngine;

public class storeButton : MonoBehaviour {

private GUITexture gui;
private string guiName;
/// <summary>
/// True from a press on this button until the pointer drifts over 5 pixels horizontally, so a drag
/// never counts as a tap.
/// </summary>
private bool oneTouch; 
private float mousePosX;
private GameObject mainScript;
void Start()
{
mainScript=GameObject.Find("StoreKitManager");

gui=GetComponent<GUITexture>();
}

void Update () {
	if(gui.enabled)
	{
if(Input.GetMouseButtonDown(0) && gui.HitTest(Input.mousePosition))
		{
		// Remembers that the press began on this button, so a release here counts only after a
		// matching press.
		guiName=transform.name;
		mousePosX=Input.mousePosition.x;
		oneTouch=true;
		}

if(Input.GetMouseButton(0))
{
	if(Mathf.Abs(mousePosX-Input.mousePosition.x)>5)
	{oneTouch=false;}
}

if(Input.GetMouseButtonUp(0))
{
if(gui.HitTest(Input.mousePosition) && guiName==transform.name && oneTouch)
{

if(transform.name=="BackButton")
	{
		// guiLock is set before LoadLevel, so further taps cannot start a second load.
		if(!mainScript.GetComponent<storeMain>().guiLock)
		{
	Instantiate(Resources.Load("Loading"));
		
		// Music is stopped only when returning to a scene other than MainMenu, which is the
		// default when no LastScene is stored.
		if(PlayerPrefs.GetString("LastScene","MainMenu")!="MainMenu")
		{
		GameObject.Find("GameMenuMusic").audio.Stop();
		}

		mainScript.GetComponent<storeMain>().guiLock=true;
		Application.LoadLevel(PlayerPrefs.GetString("LastScene","MainMenu"));
		}
	}
else if(transform.name=="iksir_btn_iptal" || transform.name=="testere_btn_iptal" || transform.name=="saman_btn_iptal" || transform.name=="sales_btn_ok")
	{
	Close();
	// Unlike the product buttons, these cancel buttons also release guiLock.
	mainScript.GetComponent<storeMain>().guiLock=false;
	}
else if(transform.name=="iksir_btn_1")
	{
	mainScript.GetComponent<storeMain>().Satis("potion1");
	Close();
	}
else if(transform.name=="iksir_btn_2")
	{
	mainScript.GetComponent<storeMain>().Satis("potion5");
	Close();
	}
else if(transform.name=="iksir_btn_3")
	{
	mainScript.GetComponent<storeMain>().Satis("potion20");
	Close();
	}
else if(transform.name=="iksir_btn_4")
	{
	mainScript.GetComponent<storeMain>().Satis("potion160");
	Close();
	}
else if(transform.name=="testere_btn_1")
	{
	mainScript.GetComponent<storeMain>().Satis("saw5");
	Close();
	}
else if(transform.name=="testere_btn_2")
	{
	mainScript.GetComponent<storeMain>().Satis("saw25");
	Close();
	}
else if(transform.name=="testere_btn_3")
	{
	mainScript.GetComponent<storeMain>().Satis("saw100");
	Close();
	}
else if(transform.name=="testere_btn_4")
	{
	mainScript.GetComponent<storeMain>().Satis("saw800");
	Close();
	}
else if(transform.name=="saman_btn")
	{
	mainScript.GetComponent<storeMain>().Satis("nest");
	Close();
	}

} else {guiName=string.Empty;}



}
}
}

/// <summary>
/// Plays menu_close on the grandparent's animation, so the button must sit two levels below the
/// animated menu.
/// </summary>
private void Close()
	{
	transform.parent.parent.animation.clip=transform.parent.parent.animation.GetClip("menu_close");
	transform.parent.parent.animation.Play();
	}

}
