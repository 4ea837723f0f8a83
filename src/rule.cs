/*
 * Empty component whose only method, Main, does nothing.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class rule : MonoBehaviour {
	public virtual void Main() {
	}
}
