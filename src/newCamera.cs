/*
 * Moves this camera each frame toward a goal position, but only while onOff is set and a target
 * exists. If the player camera's Player has change2Main, the goal is that camera's position plus
 * the offsets. Otherwise it comes from target and camHeight, with a fixed 30/270 rotation. TurnOn
 * switches the camera on, aims at lankuang and, after 0.6 seconds, retargets the object tagged
 * Player.
 */
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class newCamera : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;
	public float offsetX = 3.0f;
	public float offsetY = 3.0f;
	public float offsetZ = 3.0f;
	public float smooth = 2.0f;
	public Transform shortPos;
	public Transform medPos;
	public Transform longPos;
	public bool onOff = false;
	public Transform cCamera;
	public float camHeight = 1.5f;
	public GameObject playerCam;
	public Transform lankuang;
	private Vector3 tarPos;
	private Quaternion tarRot;
	private Transform previousTarget;
	public virtual void Awake() {
	}
	public virtual void Update() {
		if (!playerCam) {
			playerCam = GameObject.FindGameObjectWithTag("playerCamera");
		}
		Player pMove = null;
		if (playerCam) {
			pMove = (Player)playerCam.GetComponent(typeof(Player));
		}
		// The AudioListener on cCamera is disabled again on every frame.
		AudioListener listen = (AudioListener)cCamera.GetComponent(typeof(AudioListener));
		if (listen) {
			listen.enabled =false;
		}
		if (target) {
			if (onOff) {
				if (pMove) {
					if (pMove.change2Main) {
						tarPos = playerCam.transform.position;
						// Left of shortPos the goal gets an extra 2 on x; for example, x 0 with
						// shortPos at 5 and offsetX 3 gives 5.
						if (tarPos.x < shortPos.position.x) {
							tarPos.x += 2;
						}
						tarPos.x += offsetX;
						tarPos.y += offsetY;
						tarPos.z += offsetZ;
						tarRot = Quaternion.LookRotation(lankuang.position - transform.position);
					}
					else {
						// In this branch offsetY moves z and offsetZ adds to camHeight for y.
						tarPos.x = target.position.x + offsetX + 2 ;
						tarPos.z = target.position.z + offsetY;
						tarPos.y = camHeight + offsetZ;
						tarRot = Quaternion.Euler(30 , 270 ,0.0f);
					}
				}
				// Each frame closes deltaTime*smooth of the gap; with smooth 2 at 60 fps that is
				// about 3%.
				transform.position = Vector3.Lerp(transform.position , tarPos , Time.deltaTime * smooth);
				// tarRot applies only once the target is at y -1 or lower.
				if (target.position.y > -1) {
					transform.LookAt(target);
				}
				else {
					transform.rotation = tarRot;
				}
			}
		}
	}
	public virtual void Start() {
		tarRot = Quaternion.Euler(30 , 270 ,0.0f);
		if (rigidbody) {
			rigidbody.freezeRotation =  true;
		}
	}
	public virtual IEnumerator TurnOn() {
		onOff = true;
		changeTargetNR(lankuang);
		yield return new WaitForSeconds(0.6f);
		playerTarget();
	}
	public virtual void playerTarget() {
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	public virtual IEnumerator changeTarget(Transform newTarget) {
		previousTarget = target;
		target = newTarget;
		// Run as a coroutine, this puts the saved target back after 1.5 seconds.
		yield return new WaitForSeconds(1.5f);
		target = previousTarget;
	}
	public virtual void changeTargetNR(Transform newTarget) {
		previousTarget = target;
		target = newTarget;
	}
	public virtual void Main() {
	}
}
