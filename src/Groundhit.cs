using UnityEngine;

[System.Serializable]
public class Groundhit : MonoBehaviour {
	/// <summary>
	/// Set to 1 when the player releases an aimed throw.
	/// </summary>
	public static int s_ThrowCount = 0;
	public startScript game;
	/// <summary>
	/// A ball landing on the court is no longer in flight; the player's aimed throw landing unscored
	/// is a miss, which ends the run of balls scored in a row and drops the rate back to 1.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag != "basketball0") return;
		Ball ball = other.GetComponent<Ball>();
		bool flew = ball.hasFly;
		ball.hasFly = false;
		if (flew && ball.Owner == "Player" && s_ThrowCount == 1) {
			s_ThrowCount = 0;
			startScript.scoreBall = 0;
			game.StartCoroutine(game.rateCount());
			game.StartCoroutine(game.ShowMissEffect());
		}
	}
}
