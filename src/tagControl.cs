/*
 * Turns a text label relative to the active camera every frame and lets other code read or set its
 * text by RPC.
 */
using UnityEngine;

[System.Serializable]
public class tagControl : MonoBehaviour
{

private TextMesh text;

public cControl cController;

public void Start ()
{
	text = GetComponent<TextMesh>();
	cController = GameObject.FindGameObjectWithTag("themain").GetComponent<cControl>();
}

public void Update ()
{
	Vector3 campos = cController.cameras[cController.cameraIndex].transform.position;
	// The label's forward points from the camera toward the label, so the text faces the viewer.
	transform.rotation = Quaternion.LookRotation(transform.position - campos);
}

[RPC]
public string askName ()
{
	return text.text;
}

[RPC]
public void setName(string name)
{
	text.text = name;
}

}
