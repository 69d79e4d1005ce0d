using UnityEngine;

/// <summary>
/// Each egg adds its puan to toplamPuan when spawned, whether or not it is later collected.
/// </summary>
[System.Serializable]
public class yumurta : MonoBehaviour {
	public bool durum;
	public int puan=1000;									// Alınan yumurtanın sahip olduğu puan
	
	public virtual void Start () {
		GameObject.Find("MainScript").GetComponent<endGameMenu>().toplamPuan+=puan;
	}
	
	public virtual void OnTriggerEnter(Collider collisionInfo){			// Objelere çarpınca yumurtanın durumu tavuğa çarptıysa true diğer türlü false oluyor.
		// Any non-"Tavuk" collider entering clears durum, even if the chicken is still inside.
		if(collisionInfo.name=="Tavuk") durum=true;
	    else durum=false;
	}
		
	public virtual void OnTriggerExit(Collider collisionInfo){				// Objelerden ayrılınca yumurtanın durumu tavuğa çarptıysa false oluyor.
	    if(collisionInfo.name=="Tavuk") durum=false;
	}
}
