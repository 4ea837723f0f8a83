/*
 * Component whose Start, Update and Main methods are all empty.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class skillButtonClick : MonoBehaviour {
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void Main() {
	}
}
