using UnityEngine;

[System.Serializable]
public class HoopTrigger : MonoBehaviour {
	public startScript game;
	/// <summary>
	/// A ball falling through the ring is a basket: the player's scores by the throw's distance and
	/// counts toward the level, any other is the rival's. Nothing counts on the attract screen.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (startScript.mode == 10 || other.tag != "basketball0") return;
		Ball ball = other.GetComponent<Ball>();
		if (ball.rigidbody.velocity.y >= 0) return;
		if (ball.Owner == "Player") {
			startScript.shootScored++;
			startScript.scoreBall++;
			game.AddScore(Mathf.Max(0, (int)(ball.distance * 100)));
			game.StartCoroutine(game.ShowHitEffect());
			game.oneLessBall();
			Groundhit.s_ThrowCount = 0;
		}
		else startScript.aiScored++;
	}
}
