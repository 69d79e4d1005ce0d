/*
 * Super hides this object and turns on its parcalar child's particle emitter.
 */
using UnityEngine;

[System.Serializable]
public class meyve : MonoBehaviour {
	public void Super() {
		transform.gameObject.active = false;
		transform.Find("parcalar").particleEmitter.emit = true;
	}
}
