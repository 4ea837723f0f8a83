/*
 * Hides the system cursor and draws the crosshair texture at an eighth of its size beside the
 * screen centre.
 */
using UnityEngine;

public class CrossHair : MonoBehaviour {

	public Texture2D xhair;

	void Start () {
		Screen.showCursor=false;
	}

	void OnGUI () {
	Vector3 pos;
	pos = Input.mousePosition;
	Rect crosshairPos;
	crosshairPos = new Rect (Screen.width *0.5f + xhair.width *0.125f,Screen.height *0.5f - xhair.height *0.125f,xhair.width *0.125f,xhair.height *0.125f);
	GUI.DrawTexture (crosshairPos,xhair);
	}
}
