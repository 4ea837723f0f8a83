/*
 * Drives a basketball player in Unity. Awake finds the shared ball, the power-meter UI and the aim
 * target by tag. The shot coroutines then set the ball's rigidbody velocity, either from a charged
 * power value or from targets the caller passes in. fillPower sets up the target windows and
 * starts the bar filling in Update, stopPower halts it, and Shoot reads filled.fillAmount against
 * those windows. The hyper meter is clamped and drives effects in HyperKeep every two seconds;
 * above 70 it turns sShoot into a slam dunk with a zoom run by tParam and ZoomIn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Player : MonoBehaviour {
	public Transform RightArm;
	public Transform LeftArm;
	public Transform Aim;
	public cControl cController;
	public FPS FPSControl;
	public bool isNetwork;
	public Animator Animat;

	/// <summary>
	/// Ball component of the ball in use; LateUpdate replaces it whenever pickUp reports a ball.
	/// </summary>
	public Ball ball;
	public float CoolDown = 2.0f;
	public float MaxDistance = 1.0f;
	public Transform bBall;
	/// <summary>
	/// Multiplier on the ballistic velocity, recomputed by each shot.
	/// </summary>
	private float Force;
	/// <summary>
	/// downTime and upTime are stamped by down and up; up uses their difference as the hold
	/// duration.
	/// </summary>
	private float downTime;
	private float upTime;
	/// <summary>
	/// Nonzero while the power bar fills in Update.
	/// </summary>
	private int addPower;
	private Transform myTransform;
	/// <summary>
	/// Centre of the target window in fill units, set by fillPower.
	/// </summary>
	private float tForce;
	private Camera firstCamera;
	private TweenRotation powerTween;
	/// <summary>
	/// Set by ready and cleared when an sShoot overload with arguments finishes; ready does nothing
	/// while it is set.
	/// </summary>
	private bool isReady = false;
	/// <summary>
	/// Zoom progress from 0 to 1; ZoomIn advances it only while it is below 1.
	/// </summary>
	private float tParam = 1.00f;

	public AudioClip ShootSound;
	public AudioClip JumpSound;
	public AudioClip fireSound;
	public AudioClip flashSound;
	public int ScoredBall = 0;
	/// <summary>
	/// HasBall is 1 while the ball is held and 0 otherwise; each shot path returns at once on 0.
	/// </summary>
	public int HasBall = 0;
	public int IsRun = 0;
	public bool canControl = true;
	/// <summary>
	/// Shots pick angles in this range, narrowed by accurate*10 at both ends; accurate 0.5 gives 30
	/// to 60 degrees.
	/// </summary>
	public int minAngle = 25;
	public int maxAngle = 65;
	/// <summary>
	/// fillPower overwrites these four each charge: min/maxForce bound the target window and
	/// cmin/cmaxForce bound the critical window.
	/// </summary>
	public float minForce = 0.1f;
	public float maxForce = 200.0f;
	public float cminForce = 0.1f;
	public float cmaxForce = 200.0f;
	public float mForce = 1.10f;
	/// <summary>
	/// Blends force toward 1 as Force = accurate + (1-accurate)*Force, so at 1 every shot uses
	/// force 1.
	/// </summary>
	public float accurate = 0;
	public float power = 0;
	public int Health = 100;
	/// <summary>
	/// Clamped to 0..100 by HyperKeep; sShoot turns a shot into a slam dunk when it is above 70.
	/// </summary>
	public float hyper = 100;
	public bool isShooting = false;
	public UIFilledSprite filled;
	public GameObject tFilled;
	public GameObject cFilled;
	public bool change2Main = false;
	public GameObject powerlevel;
	public GameObject mainCamera;
	public BallPickUp pickUp;
	public LaserArc laserArc;
	public bool inAction = false;
	public GameObject hyperEffect;
	public GameObject hyperSprite;
	public GameObject flashSprite;

	public void Awake(){
		bBall = GameObject.FindGameObjectWithTag("basketball0").transform;
		ball = bBall.GetComponent<Ball>();
		isNetwork = startScript.isNetwork;
		powerlevel = GameObject.FindGameObjectWithTag("powerLevel");
		powerTween = powerlevel.GetComponent<TweenRotation>();
		// FindGameObjectWithTag only finds active objects, so the power meter is shown while its
		// parts are looked up and then hidden again.
		powerlevel.SetActive(true);
		tFilled = GameObject.FindGameObjectWithTag("pTarget");
		cFilled = GameObject.FindGameObjectWithTag("critial");
		filled = GameObject.FindGameObjectWithTag("power").GetComponent<UIFilledSprite>();
		mainCamera = GameObject.FindGameObjectWithTag("CamControl");
		Aim = GameObject.FindGameObjectWithTag("target").transform;
		powerlevel.SetActive(false);
		hyperEffect.SetActive(false);
	}

	public void Start(){
		inAction = false;
		HasBall = 0;
		IsRun = 0;
		Animat.SetBool("aAim",false);
		hyper = 0.0f;
		tParam = 1.00f;
		ball.IsHold = 0;
		myTransform = transform;
		firstCamera = transform.GetComponent<Camera>();
		// Selects camera 1 as the starting view.
		changeCamera(1);
		// Keeps hyper clamped and its effect in sync every two seconds, after an initial
		// two-second delay.
		InvokeRepeating("HyperKeep",2.0f,2.0f);
	}

	public void LateUpdate(){
		// Follows whichever ball pickUp last grabbed so that later shots move that ball.
		if (pickUp.bBall){
			bBall = pickUp.bBall;
			ball = bBall.GetComponent<Ball>();
		}
		// Leaves the no-attack state for attack1 once the rule check on this position passes.
		if (SingletonRule.Instance().CheckState(GameState.noattack) && SingletonRule.Instance().NoAttackCheck(transform.position))
			SingletonRule.Instance().ChangeState(GameState.attack1);
	}

	public void Update(){
		ZoomIn();
		// In mode 3 hyper rises by one per second.
		if (startScript.mode == 3) hyper += Time.deltaTime;
		// While charging, fillAmount rises by one per second.
		if (addPower != 0) filled.fillAmount += Time.deltaTime;

		if(Input.GetButtonDown("Fire2")){
		}
		if(Input.GetButtonUp("Fire2")){
		}
		if(Input.GetButtonDown("Fire1")){
		}
		if(Input.GetButtonUp("Fire1")){
		}
	}

	public IEnumerator fillPower(){
		// Charging is ignored during a shot.
		if (isShooting) yield break;
		powerlevel.SetActive(true);
		powerlevel.animation.Play("down@power");
		filled.fillAmount = 0;
		Animat.SetBool("aAim",true);
		tFilled.transform.localPosition = new Vector3(tFilled.transform.localPosition.x,0,tFilled.transform.localPosition.z);
		// Puts the target marker at a random height between -300 and 300 and lines the critical
		// marker up with it.
		tFilled.transform.localPosition = new Vector3(tFilled.transform.localPosition.x,Random.Range(-1.0f,1.0f)*300,tFilled.transform.localPosition.z);
		cFilled.transform.localPosition = new Vector3(cFilled.transform.localPosition.x,tFilled.transform.localPosition.y,cFilled.transform.localPosition.z);
		// Maps marker height to fill units: -300 gives 0.125, 0 gives 0.5, 300 gives 0.875.
		tForce = (tFilled.transform.localPosition.y+400.0f)/800.0f;
		// Each window's half-width is half the marker's scale over the bar's scale; a marker of
		// scale 80 on a bar of 800 gives tForce ± 0.05.
		minForce = tForce - (tFilled.transform.localScale.y/filled.transform.localScale.y)*0.5f;
		maxForce = tForce + (tFilled.transform.localScale.y/filled.transform.localScale.y)*0.5f;
		cminForce = tForce - (cFilled.transform.localScale.y/filled.transform.localScale.y)*0.5f;
		cmaxForce = tForce + (cFilled.transform.localScale.y/filled.transform.localScale.y)*0.5f;
		float randomNum = Random.Range(0.0f,360.0f);
		// Swings the meter from 90 degrees to a random angle for 0.3 s, and filling only starts
		// once the swing ends.
		powerTween.from = new Vector3(0,0,90);
		powerTween.to = new Vector3(transform.localRotation.x,transform.localRotation.y,randomNum);
		powerTween.enabled = true;
		yield return new WaitForSeconds(0.3f);
		powerTween.enabled = false;
		addPower = 1;
	}

	public IEnumerator stopPower(){
		// Freezes the bar at once; change2Main is cleared three seconds later.
		addPower = 0;
		yield return new WaitForSeconds(3.0f);
		change2Main = false;
	}

	public void changeCamera(int index){
		// Turns off the current camera unless it is the one requested, stores the index modulo the
		// camera count, then enables cameras[index].
		if (index != cController.cameraIndex)
			cController.ToggleCam(cController.cameras[cController.cameraIndex], false);
		cController.cameraIndex = index % cController.cameras.Length;
		cController.ToggleCam(cController.cameras[index], true);
	}

	/****Shoot attack***/
	[RPC]
	public IEnumerator Shoot(){
		// Both guards stop a second shot or a shot without the ball.
		if (isShooting) yield break;
		if (HasBall == 0) yield break;
		isShooting = true;
		FPSControl.SetEnableUserInput(false);
		if (HasBall == 1){
			IsRun = 0;
			bBall.animation.Stop("ballRun");
			yield return new WaitForSeconds(0.5f);
			powerTween.to = new Vector3(0,0,90);
			powerTween.from = new Vector3(transform.localRotation.x,transform.localRotation.y,transform.localRotation.z);
			powerTween.enabled = true;
			powerlevel.animation.Play("up@power");
			yield return new WaitForSeconds(0.2f);
			powerTween.enabled = false;
			powerlevel.SetActive(false);
			Animat.SetBool("isFire",true);
		}
		else{
			Debug.Log("HasBall error");
		}

		// Below the window force is fill*mForce; fill 0.3 with mForce 1.1 gives 0.33.
		if (filled.fillAmount < minForce){
			Force = filled.fillAmount*mForce;
		}else if (filled.fillAmount > maxForce){
			// Above the window, fill 0.9 gives 1.188, which the clamp raises to 1.2.
			Force = Mathf.Clamp(filled.fillAmount*mForce*1.2f,1.2f,1.4f);
		}else{
			// Inside the window force is 0.9 to 1.1, and exactly 1 inside the critical window
			// padded by 0.01.
			Force = Random.Range(-0.1f,0.1f)+1.0f;
			if ((filled.fillAmount < cmaxForce+0.01f)&&(filled.fillAmount > cminForce-0.01f)){
				Force = 1;
			}
		}

		// With accurate 0.5, force 0.33 becomes 0.665.
		Force = accurate+(1-accurate)*(Force);
		// The interpolation factor is never below 0.1, so the lowest angle in the range is not
		// reached.
		float angle = Mathf.Lerp((minAngle+accurate*10f),(maxAngle-(accurate*10f)),Random.Range(0.1f,1.0f));

		// The 0.4 s wait lets the jump start before the ball is released; if the ball is not held,
		// state is reset without launching.
		if (ball.IsHold == 1){
			StartCoroutine(FPSControl.sJump());
			yield return new WaitForSeconds(0.4f);
			bBall.rigidbody.velocity = Force*ball.BallisticVel(Aim,angle);
			audio.PlayOneShot(ShootSound);
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			FPSControl.SetEnableUserInput(true);
			yield return new WaitForSeconds(3.5f);
			change2Main = false;
		}else{
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			FPSControl.SetEnableUserInput(true);
			yield return new WaitForSeconds(3.5f);
			change2Main = false;
		}
	}

	[RPC]
	public IEnumerator sShoot(){
		if (isShooting) yield break;
		if (HasBall == 0) yield break;
		isShooting = true;
		FPSControl.SetEnableUserInput(false);
		if (HasBall == 1){
			IsRun = 0;
			bBall.animation.Stop("ballRun");
			yield return new WaitForSeconds(0.5f);
			yield return new WaitForSeconds(0.2f);
			Animat.SetBool("isFire",true);
		}
		else{
			Debug.Log("HasBall error");
		}

		if (filled.fillAmount < minForce){
			Force = filled.fillAmount*mForce;
		}else if (filled.fillAmount > maxForce){
			Force = Mathf.Clamp(filled.fillAmount*mForce*1.2f,1.2f,1.4f);
		}else{
			Force = Random.Range(-0.1f,0.1f)+1.0f;
			if ((filled.fillAmount < cmaxForce+0.01f)&&(filled.fillAmount > cminForce-0.01f)){
				Force = 1;
			}
		}
		Force = accurate+(1-accurate)*(Force);
		float angle = Mathf.Lerp((minAngle+accurate*10f),(maxAngle-(accurate*10f)),Random.Range(0.1f,1.0f));

		if (ball.IsHold == 1){
			StartCoroutine(FPSControl.sJump());
			yield return new WaitForSeconds(0.4f);
			bBall.rigidbody.velocity = Force*ball.BallisticVel(Aim,angle);
			audio.PlayOneShot(ShootSound);
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			FPSControl.SetEnableUserInput(true);
			yield return new WaitForSeconds(3.5f);
			change2Main = false;
		}else{
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			FPSControl.SetEnableUserInput(true);
			yield return new WaitForSeconds(3.5f);
			change2Main = false;
		}
	}

	[RPC]
	public IEnumerator sShoot(float targetAngle, Vector3 targetPos){
		if (isShooting) yield break;
		if (HasBall == 0) yield break;
		isShooting = true;
		if (HasBall == 1){
			// Clears the look target that ready set.
			clearPoint();
			IsRun = 0;
			bBall.animation.Stop("ballRun");
			// Above 70 hyper, tParam 0 starts the zoom, then after the flash SlamDunk runs
			// alongside this coroutine.
			if (hyper > 70){
				tParam = 0.00f;
				audio.PlayOneShot(flashSound);
				Instantiate(flashSprite, transform.position,Quaternion.identity);
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(SlamDunk(targetPos));
			}else{
				// Near the aim, within 4.5 plus twice startScript.power, the throw animation
				// plays; otherwise the fire animation plays after 0.2 s.
				if (Vector3.Distance(transform.position,Aim.position) < 4.5f+startScript.power*2.0f){
					StartCoroutine(throwBall());
				}else{
					yield return new WaitForSeconds(0.2f);
					Animat.SetBool("isFire",true);
				}
			}
		}
		else{
			Debug.Log("HasBall error");
		}

		if (ball.IsHold == 1){
			startScript.shootNumber ++;
			startScript.threeShootNumber ++;
			yield return new WaitForSeconds(0.4f);
			// Switches back to camera 1, which SlamDunk had replaced with camera 0.
			changeCamera(1);
			if (hyper > 70){
				yield return new WaitForSeconds(0.5f);
				// A successful dunk costs 40 hyper; HyperKeep runs at once so the effect hides if
				// hyper falls below 70.
				if (ball.SDcheck()){
					hyper = hyper - 40.00f;
					HyperKeep();
					bBall.rigidbody.velocity = ball.PowerThrow(targetPos)*1.10f;
					ball.Boom();
					iTween.ShakePosition(mainCamera,new Vector3(1,1,0),0.3f);
				}else{
					ball.Miss();
					bBall.rigidbody.velocity = ball.BallisticVel(targetPos,targetAngle)*1.25f;
				}
			}else{
				bBall.rigidbody.velocity = ball.BallisticVel(targetPos,targetAngle)*1.25f;
			}
			// Sets Groundhit.s_ThrowCount to 1 for this throw.
			Groundhit.s_ThrowCount = 1;
			audio.PlayOneShot(ShootSound);
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			startScript.pressed = false;
			FPSControl.SetEnableUserInput(true);
			isReady = false;
			FPSControl.meleeTrail.enabled = false;
			change2Main = false;
			// Mode 1 starts ball.LateDestory and mode 2 starts ball.LateReturn.
			if (startScript.mode == 1) StartCoroutine(ball.LateDestory());
			if (startScript.mode == 2) StartCoroutine(ball.LateReturn());
		}else{
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			startScript.pressed = false;
			FPSControl.SetEnableUserInput(true);
			isReady = false;
			yield return new WaitForSeconds(2.5f);
			change2Main = false;
			FPSControl.meleeTrail.enabled = false;
		}
	}

	[RPC]
	public IEnumerator sShoot(Vector3 dir, float dis){
		if (isShooting) yield break;
		if (HasBall == 0) yield break;
		isShooting = true;
		if (HasBall == 1){
			IsRun = 0;
			bBall.animation.Stop("ballRun");
			if (Vector3.Distance(transform.position,Aim.position) < 4.5f){
				StartCoroutine(throwBall());
			}else{
				yield return new WaitForSeconds(0.2f);
				Animat.SetBool("isFire",true);
			}
		}
		else{
			Debug.Log("HasBall error");
		}

		if (ball.IsHold == 1){
			if (startScript.mode == 1) StartCoroutine(ball.LateDestory());
			if (startScript.mode == 2) StartCoroutine(ball.LateReturn());
			startScript.shootNumber ++;
			yield return new WaitForSeconds(0.4f);
			// Speed grows with the square root of dis: dis 16 gives four times dir.
			bBall.rigidbody.velocity = dir*Mathf.Sqrt(dis);
			audio.PlayOneShot(ShootSound);
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			startScript.pressed = false;
			FPSControl.SetEnableUserInput(true);
			isReady = false;
			change2Main = false;
		}else{
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
			Animat.SetBool("isFire",false);
			isShooting = false;
			startScript.pressed = false;
			FPSControl.SetEnableUserInput(true);
			isReady = false;
			yield return new WaitForSeconds(2.5f);
			change2Main = false;
		}
	}

	[RPC]
	public void ready(){
		// Repeated calls do nothing until an sShoot overload with arguments clears isReady.
		if (isReady) return;
		laserArc.lSetup();
		Animat.SetBool("aAim",true);
		isReady = true;
		laserArc.tarMov = transform.position;
		FPSControl.SetEnableUserInput(false);
		// Locks input and turns the player toward the laser arc's end point.
		FPSControl.lookatL(laserArc.endPoint);
		IsRun = 0;
		bBall.animation.Stop("ballRun");
	}

	[RPC]
	public IEnumerator down(){
		// Stamps the press time for up; after two seconds a held ball is launched at 1.1 times the
		// ballistic velocity.
		downTime = Time.time;
		IsRun = 0;
		if (HasBall == 1){
			bBall.animation.Stop("ballRun");
			Animat.SetBool("aAim",true);
		}else{
			Debug.Log("HasBall error");
		}
		yield return new WaitForSeconds(2);
		float angle = Mathf.Lerp((minAngle+accurate*10f),(maxAngle-(accurate*10f)),Random.Range(0.1f,1.0f));
		if (ball.IsHold == 1){
			audio.PlayOneShot(ShootSound);
			bBall.rigidbody.velocity = 1.1f*ball.BallisticVel(Aim,angle);
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
		}else{
			Debug.Log("ball.IsHold error");
		}
	}

	[RPC]
	public void up(){
		upTime = Time.time;
		// Plays the Hook animation backwards.
		RightArm.animation["Hook"].speed = -1;
		RightArm.animation.Play("Hook");
		// Hold time is clamped to the window and scaled by mForce/maxForce; with 0.1, 200 and 1.1,
		// a 1 s hold gives 0.0055 before blending with accurate.
		Force = Mathf.Clamp((upTime - downTime),minForce,maxForce);
		Force = Force*(mForce/maxForce);
		Force = accurate+(1-accurate)*(Force);
		float angle = Mathf.Lerp((minAngle+accurate*10f),(maxAngle-(accurate*10f)),Random.Range(0.1f,1.0f));
		if (HasBall == 1){
			if (ball.IsHold == 1){
				audio.PlayOneShot(ShootSound);
			}
			// The launch needs only HasBall; ball.IsHold decides only whether the sound plays.
			bBall.rigidbody.velocity = Force*ball.BallisticVel(Aim,angle);
			HasBall = 0;
			ball.IsHold = 0;
			Animat.SetBool("aAim",false);
		}
	}

	public IEnumerator throwBall(){
		// Keeps the throw animation on for 0.9 s alongside ssJump.
		Animat.SetBool("isThrow",true);
		StartCoroutine(FPSControl.ssJump());
		yield return new WaitForSeconds(0.9f);
		Animat.SetBool("isThrow",false);
	}

	public void lookAtPoint(){
		FPSControl.lookatL(laserArc.endPoint);
	}

	public void clearPoint(){
		FPSControl.clearL();
	}

	public bool ReadyGo(){
		Debug.Log("called");
		return isReady;
	}

	public void S_Def(){
		// Layer 1 weight 1 lets the defence pose play and 0 turns it off.
		Animat.SetLayerWeight(1,1);
		Animat.SetBool("Def",true);
	}

	public void E_Def(){
		Animat.SetLayerWeight(1,0);
		Animat.SetBool("Def",false);
	}

	public void S_Jump(){
		Animat.SetBool("Jump",true);
		// Clears the flag once the base layer is in Jump so the jump does not fire again.
		if(Animat.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Jump")) Animat.SetBool("Jump",false);
	}

	public void E_Jump(){
		Animat.SetBool("Jump",false);
	}

	public void S_Att(){
		// inAction stays true until E_Att.
		inAction = true;
		Animat.SetLayerWeight(1,1);
		Animat.SetBool("isAttack",true);
	}

	public void E_Att(){
		inAction = false;
		Animat.SetLayerWeight(1,0);
		Animat.SetBool("isAttack",false);
	}

	public IEnumerator SlamDunk(Vector3 Pos){
		if (HasBall == 0) yield break;
		FPSControl.meleeTrail.enabled = true;
		changeCamera(0);
		HyperKeep();
		FPSControl.meleeTrail.enabled = true;
		// Aims at 90% of the way to Pos, keeps x at -1 or above and sinks 1.2 below that point,
		// then moves the parent over 1.5 s.
		Vector3 tarPos = Vector3.Lerp(transform.position,Pos,0.9f);
		if (tarPos.x < -1.0f)  tarPos.x = -1;
		Animat.SetBool("SD",true);
		yield return new WaitForSeconds(0.3f);
		Hashtable moveArgs = new Hashtable();
		moveArgs.Add("position", new Vector3(tarPos.x,tarPos.y-1.2f,tarPos.z));
		moveArgs.Add("time", 1.5f);
		iTween.MoveTo(transform.parent.gameObject, moveArgs);
		yield return new WaitForSeconds(1.5f);
		Animat.SetBool("SD",false);
		FPSControl.meleeTrail.enabled = false;
	}

	public void HealthKeep(){
		// Keeps Health within 0..100.
		if (Health > 100) Health = 100;
		if (Health < 0) Health = 0;
	}

	public void HyperKeep(){
		if (hyper > 100) hyper = 100;
		// The effect, sound and ground sprite at y 0 start only when the effect was inactive; at
		// exactly 70 the effect is left as it is.
		if (hyper > 70){
			if(hyperEffect.active==false){
				audio.PlayOneShot(fireSound);
				hyperEffect.SetActive(true);
				Instantiate(hyperSprite, new Vector3(transform.position.x,0,transform.position.z),Quaternion.identity);
			}
		}
		if (hyper <70) hyperEffect.SetActive(false);
		if (hyper < 0) hyper = 0;
	}

	public void ZoomIn(){
		// tParam rising from 0 to 1 over a second narrows the view from 60 to 20 (0.5 gives 40),
		// then it snaps back to 60.
		if (tParam < 1.00f){
			tParam += Time.deltaTime;
			cController.cameras[1].fieldOfView = Mathf.Lerp(60, 20, tParam);
		}else{
			cController.cameras[1].fieldOfView = 60;
		}
	}
}
