/*
 * Drives a computer-controlled basketball player that chases a loose ball, and when it holds the
 * ball, walks to a random spot and shoots. Awake finds the ball, basket, aim points and player by
 * tag. Update keeps the body upright, counts down the jump cooldown and picks attack or defend
 * mode from HasBall. FixedUpdate then steers toward the ball, a shooting spot or a guarding spot.
 * moveToTarget(Vector3) sets startMove and endMove, shoot waits for endMove before releasing the
 * ball, and shoot or jump clears both so a fresh spot is drawn.
 */
using UnityEngine;
using System.Collections;

//	Enemy Functional Component
[ System.Serializable ]
public class Enemy : MonoBehaviour {
  public float RotationSpeed = 2;
  public float MoveSpeed = 2;
  /// <summary>
  /// Arrival radius: both steering methods stop moving forward once within this distance.
  /// </summary>
  public float MaxDistance = 1;
  public float BallSpeed = 150;
  public float CoolDown = 2;
  /// <summary>
  /// Launch elevation in degrees, passed to the ball's BallisticVel.
  /// </summary>
  public float ShootAngle = 30;
  public Transform LanKuang;
  public Transform AimShort;
  public Transform AimLeft;
  public Transform AimRight;
  public Transform bBall;
  public Transform Player;
  public Transform Head;
  public Transform rightHand;
  public Transform leftHand;
  public Animator Body;
  public bool AttackMode = false;
  public bool DefendMode = false;
  public int IsMoving = 1;
  [System.NonSerialized]
  public static int ScoredBall;
  public int HasBall;
  public int IsRun;
  /// <summary>
  /// Jump cooldown in seconds. jump fires only at exactly zero, so Update counts it down and clamps
  /// it there.
  /// </summary>
  private float AttackTimer = 0;
  private Transform myTransform = null;
  private Ball ball;
  private float distance, direction;
  /// <summary>
  /// startMove is 1 once a shooting spot is chosen; endMove is 1 once the body is within
  /// MaxDistance of it.
  /// </summary>
  private int startMove, endMove;
  private float xPos, yPos, zPos;
  private int isShooting;
  private bool rotating = false;
  /// <summary>
  /// Floor height used for every walking goal, set in Start.
  /// </summary>
  private float PosY;
  
  private float ballDistance,basketDistance,playerDistance;

  public virtual void Awake() {
    bBall = GameObject.FindGameObjectWithTag("basketball0").transform;
    ball = (Ball)bBall.GetComponent(typeof(Ball));
	AimShort = GameObject.FindGameObjectWithTag("aimC").transform;
	AimLeft = GameObject.FindGameObjectWithTag("aimR").transform;
	AimRight = GameObject.FindGameObjectWithTag("aimL").transform;
	LanKuang = GameObject.FindGameObjectWithTag("lankuang").transform;
	Player = GameObject.FindGameObjectWithTag("Player").transform;
    myTransform = transform;
  }

  public virtual void Start () {
    AttackTimer = 0;
    if (!target) target = GameObject.FindGameObjectWithTag("Player").transform;
	PosY = -4.16f;
  }

  public Transform target;
  public virtual void Update() {
    Debug.DrawLine(transform.position, target.position, Color.yellow);
    Vector3 lookPos;
    // Zeroes pitch and roll each frame so the body only yaws, even after physics tips it.
    Vector3 angles = myTransform.eulerAngles;
    angles.z = 0;
    myTransform.eulerAngles = angles;
    angles = myTransform.eulerAngles;
    angles.x = 0;
    myTransform.eulerAngles = angles;
    // moveToTarget() reads this distance in the next physics step, so it can lag one frame behind
    // a target change.
    distance = Vector3.Distance(target.position, myTransform.position);
    lookPos = (target.position - myTransform.position).normalized;
    direction = Vector3.Dot(lookPos, myTransform.forward);
    if (AttackTimer > 0) AttackTimer -= Time.deltaTime;
    if (AttackTimer < 0) AttackTimer = 0;
	
	ballDistance = Vector3.Distance(bBall.position,myTransform.position);
	basketDistance = Vector3.Distance(LanKuang.position,myTransform.position);
	playerDistance = Vector3.Distance(Player.position,myTransform.position);
	
	// Holding the ball means attack; otherwise defend, so exactly one mode is on each frame.
	if (HasBall != 0)
	{
		AttackMode = true;
		DefendMode = false;
	}
	else{
		AttackMode = false;
		DefendMode = true;
	}
	
  }
  
  public virtual void FixedUpdate() {
    if (IsMoving != 0) Body.SetBool("isRun",true); else Body.SetBool("isRun",false);
	if(AttackMode)
	{
		if (ball.IsHold == 0){
			target = bBall;
			moveToTarget();
		}
		else {
			target = LanKuang;
			if (startMove == 0){
				// A new spot is drawn only while startMove is 0, e.g. x 6.2, z -3.5. It is kept
				// until shoot or jump clears the flag.
				xPos = Random.Range(4f,8f);
				yPos = PosY;
				zPos = Random.Range(-7.0f, 7.0f);
			}
			moveToTarget(new Vector3(xPos,yPos,zPos));
			// This is started every physics step; the isShooting flag makes every start but one exit
			// at once.
			StartCoroutine(shoot());
		}
	}
	if(DefendMode)
	{
		if (ball.IsHold == 0){
			target = bBall;
			moveToTarget();
		}
		else{
			// Guards halfway between the basket and whatever target was last set, at floor height.
			var Pos = (LanKuang.position + target.position) / 2;
			Pos.y = PosY;
			moveToTarget(Pos);
			// Jumps to block when that target rises above this body, subject to the cooldown.
			if (target.position.y > myTransform.position.y) jump();
		}
	}
  }

  public virtual IEnumerator attack() {
    // Does nothing while movement is frozen. Within MaxDistance it freezes movement for a 2-second
    // swing, playing Attack forward at 1.8 speed, then backward at -0.7.
    if (IsMoving == 0) yield break;
    if (distance < MaxDistance) {
      IsMoving = 0;
      leftHand.animation["Attack"].speed = 1.8f;
      leftHand.animation.Play("Attack");
      Vector3 dir = Player.transform.position - myTransform.position;
      dir.Normalize();
      yield return new WaitForSeconds(2);
      leftHand.animation["Attack"].speed = -0.7f;
      leftHand.animation.Play("Attack");
      IsMoving = 1;
    }
  }

  public virtual void jump() {
    if (AttackTimer == 0 ) {
      // Hands the body to physics so the upward velocity of 7 takes effect.
      myTransform.rigidbody.isKinematic = false;
      myTransform.rigidbody.velocity = Vector3.up * 7;
      AttackTimer = CoolDown;
	  // Clearing both flags makes FixedUpdate pick a new shooting spot after the jump.
	  startMove = 0;
	  endMove = 0;
    }
  }
  
  public virtual void moveToTarget() {
    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), RotationSpeed * Time.deltaTime);
    // Moves along the current facing while the slerp turns it, so the path curves toward the
    // target.
    if ((distance > MaxDistance) && IsMoving != 0) myTransform.position += myTransform.forward * MoveSpeed * Time.deltaTime;
    Debug.DrawLine(transform.position, target.position, Color.green);
  }
  
  public virtual void moveToTarget(Vector3 Pos) {
    float distanceToPos;
	startMove = 1;
    // A goal above this body is pulled down to floor height, so it walks rather than aiming
    // upward.
    if (Pos.y > myTransform.position.y) Pos.y = PosY;
    distanceToPos = Vector3.Distance(Pos, myTransform.position);
    // Within MaxDistance it stops and sets endMove, which lets shoot go ahead.
    if (distanceToPos > MaxDistance) {
		if (IsMoving != 0){
			myTransform.position += myTransform.forward * MoveSpeed * Time.deltaTime;
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Pos - myTransform.position), RotationSpeed * Time.deltaTime);
		}
    }
	else endMove = 1;
	Debug.DrawLine(transform.position, Pos, Color.green);

  }

  public virtual IEnumerator shoot() {
    // isShooting stays 1 through both waits and is cleared at the end, even when no shot was
    // taken.
    if (isShooting != 0) yield break;
	isShooting = 1;
    // Shoots only after arriving at the spot with the ball.
    if ((HasBall != 0)&&(endMove != 0) ) {        
		IsMoving = 0;
        turn();
        // Sequence: turn, wait 1 s, jump, raise the arm for 0.5 s, then release.
        yield return new WaitForSeconds(1);
        jump();
        bBall.animation.Stop();
        rightHand.animation["Aim"].speed = 1.0f;
        rightHand.animation.Play("Aim");
        yield return new WaitForSeconds(0.5f);
        HasBall = 0;
        ball.IsHold = 0;
        bBall.rigidbody.velocity = Vector3.zero;
        Ball sBall = (Ball)bBall.GetComponent(typeof(Ball));
		// Under 2 units from the basket it aims at the short point. Otherwise it picks a side aim
		// point by the sign of its z position.
		if (Vector3.Distance(bBall.position, LanKuang.position) < 2)
            bBall.rigidbody.velocity = sBall.BallisticVel(AimShort, ShootAngle);
        else
            if (myTransform.position.z >=0 ) bBall.rigidbody.velocity = sBall.BallisticVel(AimRight, ShootAngle);
                else bBall.rigidbody.velocity = sBall.BallisticVel(AimLeft, ShootAngle);
        rightHand.animation["Aim"].speed = -1.0f;
        rightHand.animation.Play("Aim");
		IsMoving = 1;
		startMove = 0;
		endMove = 0;
	}
	isShooting = 0;
  }
  
  public virtual void turn() {
    // Plays one of two preset iTween turns, chosen by which side of z = 0 the body stands on.
    if (myTransform.position.z < 0) iTweenEvent.GetEvent(myTransform.gameObject, "turn1").Play();
	else iTweenEvent.GetEvent(myTransform.gameObject, "turn2").Play();
  }
  
  public virtual void turnRight() {
	Vector3 rotation = myTransform.eulerAngles;
	// Adds RotationSpeed degrees of yaw per second, e.g. 2 * 0.02 = 0.04 degrees in a 20 ms frame.
	rotation.y = myTransform.eulerAngles.y + RotationSpeed * Time.deltaTime;
	myTransform.eulerAngles = rotation;
  }
  
  public virtual IEnumerator RotateObject(Transform thisTransform, Vector3 degrees, float seconds) {
    // Only one rotation runs at a time; calls made meanwhile return at once.
    if(rotating) yield break;
    rotating = true;
    
    Quaternion startRotation = thisTransform.rotation;
    Quaternion endRotation = thisTransform.rotation * Quaternion.Euler(degrees);
    float t = 0.0f;
    // t rises by Time.deltaTime / seconds each frame, e.g. seconds 2 gives 0.5 per second,
    // reaching 1 after about 2 seconds. Slerp clamps any overshoot.
    float rate = 1.0f/seconds;
    while(t < 1.0f) {
      t += Time.deltaTime * rate; 
      thisTransform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
      yield return null;
    }
    
    rotating = false;
  }
  
   /// <summary>
   /// Returns the launch velocity that reaches the target when fired from this object at the given
   /// elevation angle.
   /// </summary>
   public virtual Vector3 BallisticVel(Transform target, float angle) {
      Vector3 dir = target.position - this.transform.position;
      float h = dir.y;
      dir.y = 0;
      float dist = dir.magnitude;
      float a = angle * Mathf.Deg2Rad;
      // Tilts dir up to the launch angle above the horizontal.
      dir.y = dist*Mathf.Tan(a);
      // The height difference is added to the range as h / tan(a).
      dist += h/Mathf.Tan(a);
      // Range formula v = sqrt(R g / sin 2a). For example, 30 degrees and 10 units on the level
      // gives sqrt(10 * 9.81 / 0.866) ≈ 10.6.
      float vel = Mathf.Sqrt(dist*Physics.gravity.magnitude /Mathf.Sin(2*a));
      return vel*dir.normalized;
   }
  
}
