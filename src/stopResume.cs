/*
 * On click, resumes play when resume is set; otherwise it saves through startS and then loads
 * scene 1.
 */
using UnityEngine;

[System.Serializable]
public class stopResume : MonoBehaviour
{

public bool resume;
public startScript startS;

public void Start ()
{

}

public void OnClick ()
{

	if(resume)
	{
		FPS FPScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPS>();
	    FPScript.SetEnableUserInput(true);
	    startScript.paused = false;
	}
	else
	{
		startS.Saving();
		Application.LoadLevel(1);
	}

}

}
