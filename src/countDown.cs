using UnityEngine;

[System.Serializable]
public class countDown : MonoBehaviour {
	public int countDownSeconds = 180;
	public startScript game;
	private float timeLeft = 0;
	private bool running = false;
	private UILabel clockLabel;
	public virtual void Awake() {
		clockLabel = GetComponent<UILabel>();
	}
	/// <summary>
	/// Starts the round clock again from countDownSeconds.
	/// </summary>
	public virtual void Reset() {
		timeLeft = countDownSeconds;
		running = true;
		ShowTime();
	}
	public virtual void Off() {
		running = false;
	}
	public virtual void Update() {
		// The clock stands still while the game is paused.
		if (!running || startScript.paused) {
			return;
		}
		timeLeft -= Time.deltaTime;
		// At zero a level against the rival goes on if the player is not behind; otherwise the round
		// is over and gameOver starts the results in startScript.
		if (timeLeft <= 0) {
			timeLeft = 0;
			running = false;
			if (!startScript.levelByBall && startScript.checkScore())
				game.AddLevel(1);
			else
				startScript.gameOver = true;
		}
		ShowTime();
	}
	private void ShowTime() {
		if (clockLabel) {
			clockLabel.text = Mathf.CeilToInt(timeLeft).ToString();
		}
	}
}
