/*
 * Keeps an array of cameras and an index, and switches a given camera on or off.
 */
using UnityEngine;

[System.Serializable]
public class cControl : MonoBehaviour {
	public Camera[] cameras;
	public int cameraIndex = 0;
	public virtual void ToggleCam(Camera cam, bool on) {
		cam.enabled = on;
	}
}
