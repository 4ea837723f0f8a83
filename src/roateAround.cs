/*
 * While restricted is set, each frame pulls the object tagged Player back inside a horizontal
 * circle of radius around this object, leaving its height unchanged.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class roateAround : MonoBehaviour {
	public bool restricted = false;
	public float radius = 2f;
	public virtual void Update() {
		if (restricted) {
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			Vector2 pos = new Vector2(transform.position.x , transform.position.z);
			pos = ClampPositionToCircle(pos , radius , new Vector2(player.transform.position.x , player.transform.position.z));
			player.transform.position = new Vector3(pos.x , player.transform.position.y , player.transform.position.z);
			player.transform.position = new Vector3(player.transform.position.x , player.transform.position.y , pos.y);
		}
	}
	public virtual Vector2 ClampPositionToCircle(Vector2 center , float radius , Vector2 position ) {
		Vector2 offset = position - center;
		float magnitude = offset.magnitude;
		// A point beyond the radius moves to the edge along the same direction; offset (6,8) with
		// radius 5 becomes center plus (3,4).
		if (radius < magnitude) {
			Vector2 scaled = offset / magnitude;
			position = center + (scaled * radius);
		}
		return position;
	}
	public virtual void Main() {
	}
}
