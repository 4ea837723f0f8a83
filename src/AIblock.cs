using UnityEngine;

[System.Serializable]
public class AIblock : MonoBehaviour {
	public AImanager playAI;
	/// <summary>
	/// The trigger around the rival's raised hands: a ball the player threw that meets them while
	/// the rival is in the air is knocked away from the rival.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag != "basketball0" || playAI.grounded) return;
		Ball ball = other.GetComponent<Ball>();
		if (ball.Owner != "Player" || ball.IsHold != 0 || !ball.hasFly) return;
		Vector3 dir = ball.transform.position - playAI.myTransform.position;
		dir.y = 0;
		ball.BeBlocked(dir.normalized);
	}
}
