/*
 * Detaches from its parent on Start, then each frame copies target's x and z and pins y to 0. It
 * destroys itself once target is null.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class shadow : MonoBehaviour {
	public Transform target;
	public virtual void Start() {
		transform.parent = null;
	}
	public virtual void Update() {
		if (target) {
			Vector3 pos = transform.position;
			pos.x = target.position.x;
			transform.position = pos;
			pos = transform.position;
			pos.z = target.position.z;
			transform.position = pos;
			pos = transform.position;
			pos.y = 0;
			transform.position = pos;
		}
		if (target == null) {
			Destroy(gameObject);
		}
	}
	public virtual void Main() {
	}
}
