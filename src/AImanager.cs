/*
 * Holds the shared state and scene references for one AI player that AIcontroller and the other AI
 * scripts read and write. Awake caches the transform, detaches it from its parent and resets
 * Health. Start finds the aim points, LanKuang and the player by tag, and falls back to the player
 * as target. Each Update refreshes the ball reference from pickBall, keeps only yaw in the
 * rotation, and recomputes distance and facing toward the target plus distances to the ball,
 * LanKuang and the player.
 */
using UnityEngine;
[System.Serializable]
public class AImanager : MonoBehaviour {
    public AIcontroller playController;
    public AImodel playModel;
    public AIvisual playVisual;
    public EnemyPickBall pickBall;
    public AIblock blockScript;
    
    public GameObject levelEffect;
    public int HasBall = 0;
    public int IsRun;
    //< Info need By AI charater

    public Transform target;
    public float SpeedDampTime = 0.1f;
    public float DirectionDampTime = 0.1f;
    public float RotationSpeed = 2;
    public float MoveSpeed = 2;
    public float MaxDistance = 1;
    public float BallSpeed = 150;
    public float CoolDown = 2;
    public float ShootAngle = 30;
    public float Health = 100;
    public float Hyper = 100;
    public bool AttackMode;
    public bool DefendMode;
    public int IsMoving = 1;
    public int isThink = 1;
    public bool grounded = false;
    public int canMove = 1;
    public Transform bBall;
    public Transform Player;
//< Player Info And Model
    public Animator Body;
    [System.NonSerialized]
    public  static  int  ScoredBall=0;
    public GameObject bodyTrail;
    public GameObject meleeTrail;
    public Transform AimShort;
    public Transform AimLeft;
    public Transform AimRight;
    public Transform LanKuang;
 
    /// <summary>
    /// Counted down and clamped at 0 by AIcontroller.Update; jump requires exactly 0.
    /// </summary>
    public float AttackTimer = 0f;
    public Transform myTransform;
    public Ball ball;
    public float distance;
    public float direction;
    public int startMove;
    public int endMove;
    public float xPos;
    public float yPos;
    public float zPos;

    public int isStoot;
    public bool rotating;
    public float PosY;
    public float dis1;
    public float dis2;
    public float dis3;
    
//< MAIN FUNCTIONS >
    public void Awake () {
        myTransform = transform;
        // Makes the object a scene root, so its transform no longer follows any parent it was
        // spawned under.
        transform.parent = null;
        Health = 100;
    }
    public void Start () {
     
        isThink = 1;
        bodyTrail.SetActive (false);
        meleeTrail.SetActive (false);
        // FindGameObjectWithTag returns null when no object has the tag, so each of these tags
        // must exist at Start or reading .transform throws.
        AimShort = GameObject.FindGameObjectWithTag ("aimC").transform;
        AimLeft = GameObject.FindGameObjectWithTag ("aimR").transform;
        AimRight = GameObject.FindGameObjectWithTag ("aimL").transform;
        LanKuang = GameObject.FindGameObjectWithTag ("lankuang").transform;
        Player = GameObject.FindGameObjectWithTag ("Player").transform;
        AttackTimer = 0;
        // A target assigned in the inspector is kept; only a missing one falls back to the
        // Player-tagged object.
        if (!target)
            // This is AI attach Target
            target = GameObject.FindGameObjectWithTag ("Player").transform;
        PosY = -4.16f;
    }
    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; it puts the local
    /// transform back to identity.
    /// </summary>
    public void Reset () {
        transform.rotation = Quaternion.identity;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }
    public void Update () {
        // bBall and ball change only while pickBall has a ball; otherwise they keep their last
        // values.
        if (pickBall.bBall) {
            bBall = pickBall.bBall;
            ball = (Ball)bBall.GetComponent (typeof(Ball));
        }
        Debug.DrawLine (myTransform.position, target.position, Color.yellow);
        
        // Zeroing z and then x leaves only yaw, so the character stays upright whatever physics or
        // animation does.
        Vector3 rotation = myTransform.eulerAngles;
        rotation.z = 0;
        myTransform.eulerAngles = rotation;
        
        rotation = myTransform.eulerAngles;
        rotation.x = 0;
        myTransform.eulerAngles = rotation;
        
        distance = Vector3.Distance (target.position, myTransform.position);
        
        Vector3 newDirection = (target.position - myTransform.position).normalized;
        
        // Dot of two unit vectors: 1 when facing the target, 0 when it is to the side, -1 when it
        // is behind; a target at the same spot normalizes to zero and gives 0.
        direction = Vector3.Dot (newDirection, myTransform.forward);
        // dis1 is left stale when there is no ball.
        if (bBall)
            dis1 = Vector3.Distance (bBall.position, myTransform.position);
        dis2 = Vector3.Distance (LanKuang.position, myTransform.position);
           
        dis3 = Vector3.Distance (Player.position, myTransform.position);
        
 
    }

    /// <summary>
    /// Defining this callback, even empty, stops the Animator from applying root motion by itself.
    /// </summary>
    public  void OnAnimatorMove(){

    }
    public void Main () {  
    }
}
