/*
 * When a Tavuk collider hits this object with more force than its hassasiyet value, every
 * root-level Yumurta object is replaced by an Omlet prefab at the same position. main's
 * YumurtaEkle is called with false once for each replaced Yumurta.
 */
using System;
using UnityEngine;
public class saman : MonoBehaviour {
	public Material material;
	GameObject mainScript;
	public virtual void Start() {
		mainScript = GameObject.Find("MainScript");
	}
	public virtual void OnCollisionEnter(Collision collision) {
		// Only the first Tavuk contact is checked: a weak hit breaks out of the loop, and a strong
		// one returns after the swap.
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.otherCollider.transform.name == "Tavuk") {
				if (collision.impactForceSum.magnitude>((tavuk)contact.otherCollider.GetComponent(typeof(tavuk))).hassasiyet) {
					GameObject[] nesneler = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
					for(int goIndex = 0; goIndex < nesneler.Length; ++goIndex) {
						GameObject kyumurta = nesneler[goIndex];
						if (kyumurta.name == "Yumurta" && kyumurta.transform.parent==null) {
							GameObject tKirikYumurta = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Omlet"));
							tKirikYumurta.transform.position = kyumurta.transform.position;
							UnityEngine.Object.Destroy(kyumurta);
							((main)mainScript.GetComponent(typeof(main))).YumurtaEkle(false);
						}
					}
					return;
				}
				break;
			}
		}
	}
	public virtual void Main() {
	}
}
