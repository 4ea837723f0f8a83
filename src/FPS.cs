using UnityEngine;
using System.Collections;

[System.Serializable]
public class FPS : MonoBehaviour {
	public Player play;
	public bool grounded = true;
	public TrailRenderer meleeTrail;
	public LayerMask courtMask;
	private bool userInput = true;
	private bool moved = false;
	private float moveSpeed = 4.0f;
	private Transform lookTarget;
	private float courtY;
	private float fallSpeed = 0;
	private bool jumping = false;
	public virtual void Start() {
		courtY = transform.position.y;
	}
	public virtual void Update() {
		// Off the court and not in a jump of its own (moved by a slam dunk), the player comes back to
		// it: from above it falls, from below it stands on the court again, and is grounded there.
		if (!jumping && transform.position.y != courtY) {
			fallSpeed += Physics.gravity.y * Time.deltaTime;
			Vector3 at = transform.position;
			at.y = Mathf.Max(courtY, at.y + fallSpeed * Time.deltaTime);
			transform.position = at;
			grounded = at.y == courtY;
			if (grounded) fallSpeed = 0;
		}
		// The D-pad axes move the player on the ground, up being the main camera's view direction.
		if (userInput && !startScript.paused) {
			Vector3 forward = Camera.main.transform.forward;
			forward.y = 0;
			forward.Normalize();
			Vector3 right = new Vector3(forward.z, 0, -forward.x);
			Vector3 move = right * Input.GetAxis("Horizontal") + forward * Input.GetAxis("Vertical");
			if (move != Vector3.zero) {
				transform.position += move * moveSpeed * Time.deltaTime;
				transform.rotation = Quaternion.LookRotation(move);
				moved = true;
			}
		}
		// The skill icon's drag: holding the ball the player gets ready, the court point under the
		// finger is the aim point, and lifting the finger throws at it.
		if (startScript.pressed && play.HasBall == 1) {
			play.ready();
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 500, courtMask))
				play.laserArc.tarMov = hit.point;
			if (Input.GetButtonUp("Fire1"))
				StartCoroutine(play.sShoot(45, play.laserArc.tarMov));
		}
		// While aiming the player keeps facing the aim marker.
		if (lookTarget) {
			Vector3 dir = lookTarget.position - transform.position;
			dir.y = 0;
			if (dir != Vector3.zero) {
				transform.rotation = Quaternion.LookRotation(dir);
			}
		}
	}
	public virtual void SetEnableUserInput(bool enable) {
		userInput = enable;
	}
	public virtual bool CheckMove() {
		return moved;
	}
	public virtual bool CheckThrow() {
		return play.ReadyGo();
	}
	/// <summary>
	/// The shot's jump: off the ground, up and back down.
	/// </summary>
	public virtual IEnumerator sJump() {
		return Jump(0.8f, 0.8f);
	}
	/// <summary>
	/// The close throw's smaller hop.
	/// </summary>
	public virtual IEnumerator ssJump() {
		return Jump(0.4f, 0.6f);
	}
	private IEnumerator Jump(float height, float time) {
		grounded = false;
		jumping = true;
		float groundY = transform.position.y;
		for (float t = 0; t < time; t += Time.deltaTime) {
			Vector3 pos = transform.position;
			pos.y = groundY + height * Mathf.Sin(t / time * Mathf.PI);
			transform.position = pos;
			yield return null;
		}
		Vector3 end = transform.position;
		end.y = groundY;
		transform.position = end;
		grounded = true;
		jumping = false;
	}
	public virtual void lookatL(Transform t) {
		lookTarget = t;
	}
	public virtual void clearL() {
		lookTarget = null;
	}
}
