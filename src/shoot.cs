/*
 * Holds a camera and a ball object in fields; Main is empty.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class shoot : MonoBehaviour {
	public Camera MainCamera;
	public GameObject Ball;
	public virtual void Main() {
	}
}
