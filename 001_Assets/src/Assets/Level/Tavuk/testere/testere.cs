/*
 * The saw and branch stay put until Bitti is called. Bitti turns the "dal" collider into a
 * trigger, clears the static flags and wakes the Tavuk rigidbody. Update then lowers the branch
 * 2.5 units per second.
 */
using UnityEngine;

[System.Serializable]
public class testere : MonoBehaviour {
	public GameObject dalObj;
	private bool start;
	
	public virtual void Bitti(){				// Yuvanın üzerine oturduktan sonra testereyi aşağıya indiren kısım
		dalObj.transform.Find("dal").collider.isTrigger=true;
		dalObj.isStatic=false;
		dalObj.transform.Find("dal").gameObject.isStatic=false;
		start=true;
		GameObject.Find("Tavuk").rigidbody.WakeUp();		// Tavuğun fizik sistemi yeniden çalıştırılıyor
	}
	
	public virtual void Update () {
		if(start){
			Vector3 pos=dalObj.transform.position;
			pos.y-=Time.deltaTime*2.5f;
			dalObj.transform.position=pos;
			// Below y -3 the branch and this object's parent are destroyed, which ends the drop.
			if(dalObj.transform.position.y<-3){
				Destroy(dalObj);
				Destroy(transform.parent.gameObject);
			}
		}
	}
}
