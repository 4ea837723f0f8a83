/*
 * On click, turns off input on the Player's FPS component and sets the shared paused flag.
 */
using UnityEngine;

[System.Serializable]
public class timeup : MonoBehaviour
{

public void Start ()
{

}

public void OnClick ()
{
	FPS FPScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPS>();
    FPScript.SetEnableUserInput(false);
    startScript.paused = true;
}

}
