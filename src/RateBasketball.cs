using UnityEngine;

public class RateBasketball : MonoBehaviour 
{
	public int countGame;
	// Use this for initialization
	void Start ()
	{
		countGame = PlayerPrefs.GetInt ("r_count");
		countGame++;
		// A missing key reads as 0, so launches 1, 4, 7 and so on ask for a review.
		if(countGame %3 ==1)
		{
			EtceteraAndroid.askForReviewNow ("Would you Please rate??", "Your feedback would be the force with me...", false);
		}

		// Stored on every launch so the three-launch cycle carries on across sessions.
		PlayerPrefs.SetInt ("r_count", countGame);
		PlayerPrefs.Save ();
	}
}
