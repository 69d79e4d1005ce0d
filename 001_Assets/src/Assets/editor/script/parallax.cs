/*
 * Moves this object vertically from its start height in proportion to how far the camera's lower
 * edge has risen above the Zemin collider's top; Start must run before ParallaxUpdate.
 */
using UnityEngine;
public class parallax : MonoBehaviour {
	public float Distance;
	float gameStart;
	float gameEnd;
	Vector3 pos;
	public virtual void Start() {
		gameStart = GameObject.Find("Zemin").collider.bounds.max.y;
		gameEnd = GameObject.Find("Tavan").collider.bounds.min.y;
		pos = transform.position;
	}
	public virtual void ParallaxUpdate() {
		float camHeight = (Camera.mainCamera.transform.position.y-Camera.mainCamera.orthographicSize-gameStart+0.5F);
		float posY = (pos.y+(camHeight*Distance));
		Vector3 newPos = transform.position;
		newPos.y = posY;
		transform.position = newPos;
	}
	public virtual void Main() {
	}
}
