using UnityEngine;

[System.Serializable]
public class LaserArc : MonoBehaviour {
	public Transform endPoint;
	/// <summary>
	/// The aim point on the ground; the drag moves it, and the shown end point stays on it.
	/// </summary>
	public Vector3 tarMov;
	public virtual void lSetup() {
		endPoint.gameObject.SetActive(true);
	}
	public virtual void Update() {
		if (endPoint.gameObject.activeSelf) {
			endPoint.position = tarMov;
		}
	}
}
