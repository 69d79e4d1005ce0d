using System;
using UnityEngine;
public class saman : MonoBehaviour {
	public Material material;
	GameObject mainScript;
	public virtual void Start() {
		mainScript = GameObject.Find("MainScript");
	}
	public virtual void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.otherCollider.transform.name == "Tavuk") {
				if (collision.impactForceSum.magnitude>((tavuk)contact.otherCollider.GetComponent(typeof(tavuk))).hassasiyet) {
					int i = 0;
					GameObject[] golds = ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject)));
					for(int goIndex = 0; goIndex < golds.Length; ++goIndex) {
						GameObject kyumurta = ((GameObject)golds[goIndex]);
						if (kyumurta.name == "Yumurta" && kyumurta.transform.parent==null) {
							GameObject tKirikYumurta = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Omlet")));
							tKirikYumurta.transform.position = kyumurta.transform.position;
							UnityEngine.Object.Destroy(golds[i].gameObject);
							((main)mainScript.GetComponent(typeof(main))).YumurtaEkle(false);
						}
						i = (i+1);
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
