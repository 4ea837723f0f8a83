using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {
	
	public Transform StartPoint; // starting point of the ball
    public Transform ReturnEffect;
    public AudioClip ReturnSound;
    //0 : free state
    //1 : holded to player
	//2 : throwed
	//3 : collide player
	public int			IsHold;
    public string Owner;
	public float returnTime=15;
	
	public float distance;
	public bool selfDestory;
	public bool hasFly;			//飞行动画中

    private Transform myTransform;
    private int IsReturn=0;
	private float currentPos;            // for record the speed of the ball
    private float previousPos;
	private Transform Aim;
	public float speed;
	
	public GameObject boomEffect;
	public GameObject boomEffect2;
	public GameObject missEffect;
	public AudioClip boomSound;
	public AudioClip failSound;
	
	void Awake(){
		IsHold = 0;
        myTransform = transform;
		// Pooled balls return to the "pool" object instead of their own start point.
		if(selfDestory) StartPoint = GameObject.FindGameObjectWithTag("pool").transform;
		Aim = GameObject.FindGameObjectWithTag("target").transform;
    }
	
	// Use this for initialization
	void Start () {
		hasFly=false;
		if(selfDestory)
		myTransform.position = myTransform.parent.position;
		else
		StartCoroutine(ReturnToPos());
	}

    void OnEnable(){
		hasFly=false;
        IsHold = 0;
        IsReturn = 0;
        this.animation.Stop();
        myTransform.position = myTransform.parent.position;
	}

    void OnDisable(){
        IsHold = 0;
        this.animation.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		// A ball more than 40 units from the world origin counts as out of bounds. ReturnToPos is
		// started every frame but ignores calls while IsReturn is set.
		if(!(myTransform.position.magnitude <= 40f))
			StartCoroutine(ReturnToPos());
			
	//calculate speed
		currentPos = transform.position.y;
        speed = (currentPos - previousPos)/Time.deltaTime;
	}

    void LateUpdate ()
    {
        previousPos = currentPos;
    }
	
	public virtual IEnumerator ReturnToPos(){
        // IsReturn stops overlapping returns. It is cleared at the end of the coroutine, or when
        // a pooled ball is enabled again.
        if (IsReturn != 0) yield break;
        IsReturn = 1;
        audio.PlayOneShot(ReturnSound);
        Instantiate(ReturnEffect, StartPoint.position, Quaternion.identity);
		IsHold=0;
		yield return new WaitForSeconds(0.7f);

		myTransform.position=StartPoint.position;
		myTransform.rigidbody.velocity=Vector3.zero;
        // Velocity is zeroed a second time after the wait so the ball stays put even if it moved
        // in the meantime.
        yield return new WaitForSeconds(1);
        myTransform.rigidbody.velocity=Vector3.zero;
        this.animation.Stop ();
        IsReturn = 0;
	}

	public virtual IEnumerator LateReturn(){
        if (IsReturn != 0)  yield break;
		// Returns only if no one picked the ball up during the returnTime wait.
		yield return new WaitForSeconds(returnTime);
		if(IsHold!=0)  yield break;
			
        // Pooled balls are deactivated here, so the later reset steps run only if the coroutine
        // survives that.
        if(selfDestory) ObjectPool.instance.PoolObject(myTransform.parent.gameObject);
		
        IsReturn = 1;
        audio.PlayOneShot(ReturnSound);
        Instantiate(ReturnEffect, StartPoint.position, Quaternion.identity);
        IsHold=0;
    
        yield return new WaitForSeconds(0.7f);
		myTransform.position=StartPoint.position;
		myTransform.rigidbody.velocity=Vector3.zero;
        this.animation.Stop();
        IsReturn = 0;
    }
	
	public IEnumerator LateDestory(){
		yield return new WaitForSeconds(returnTime);
		if(IsHold!=0)  yield break;
		IsHold=0;
		this.animation.Stop();
		myTransform.parent.position=StartPoint.position;
		myTransform.position=myTransform.parent.position;
		myTransform.rigidbody.velocity=Vector3.zero;
		if(selfDestory) ObjectPool.instance.PoolObject(myTransform.parent.gameObject);
	}
	public void nowDestory(){
		if(IsHold!=0)  return;
		IsHold=0;
		this.animation.Stop();
		myTransform.parent.position=StartPoint.position;
		myTransform.position=myTransform.parent.position;
		myTransform.rigidbody.velocity=Vector3.zero;
		if(selfDestory) ObjectPool.instance.PoolObject(myTransform.parent.gameObject);
	}
	
	
	public Vector3 BallisticVel( Transform target, float angle){
		Vector3 dir = target.position - transform.position;  // get target direction
    	float h = dir.y;                                     // get height difference
    	// Only the horizontal component is kept, so the elevation angle is measured from the
    	// ground plane.
    	dir.y = 0;                                           // retain only the horizontal direction
        hasFly=true;
    	float dist = dir.magnitude;                          // get horizontal distance
    	float a = angle * Mathf.Deg2Rad;                     // Convert angle to radians
    	dir.y = dist * Mathf.Tan( a );                       // set dir to the elevation angle
    	// Adjusts the range for the target's height so the arc lands at that height rather than at
    	// launch level.
    	dist += h / Mathf.Tan( a );                          // correct for small height differences
    	distance = dist;
    	// calculate the velocity magnitude
   		float vel = Mathf.Sqrt((Mathf.Abs(dist * Physics.gravity.magnitude / Mathf.Sin(2*a))));
   		return vel * dir.normalized;			//get velocity
	}

    public Vector3 BallisticVel( Vector3 target, float angle){
		Vector3 dir = target - transform.position;  // get target direction
    	float h = dir.y;                                     // get height difference
    	dir.y = 0;                                           // retain only the horizontal direction
        hasFly=true;
    	float dist = dir.magnitude;                          // get horizontal distance
    	float a = angle * Mathf.Deg2Rad;                     // Convert angle to radians
    	dir.y = dist * Mathf.Tan( a );                       // set dir to the elevation angle
    	dist += h / Mathf.Tan( a );                          // correct for small height differences
    	// This overload drops the sin(2a) term, and stores distance reduced by 3.
    	distance = dist-3;
    	// calculate the velocity magnitude
   		float vel = Mathf.Sqrt (Mathf.Abs(dist * Physics.gravity.magnitude));
   		return vel * dir.normalized;			//get velocity
	}

	public void shoot(Vector3 aim,float angle){
		Owner="null";
		// A random 0.95–1.2× factor makes shots land short or long.
		rigidbody.velocity=(Random.Range(0.95f,1.2f))* BallisticVel(aim, angle );  // shoot ball
	}
	
	public void BeBlocked(Vector3 dir){
		animation.Stop();
		Instantiate(missEffect,transform.position,Quaternion.identity);
		rigidbody.velocity=dir*5f;
		audio.PlayOneShot(boomSound);
	}

    public Vector3 PowerThrow(Vector3 target){
        // Aims 90% of the way toward the target and ignores the target argument.
        Vector3 fixAim=Vector3.Lerp(myTransform.position,Aim.position,0.9f);
        Vector3 dir = fixAim - transform.position;
        distance= 10;
        return dir*10;
    }
    
    public void Boom( ){
		Instantiate(boomEffect,transform.position,Quaternion.identity);
		Instantiate(boomEffect2,transform.position,Quaternion.identity);
		audio.PlayOneShot(boomSound);
	}
    
    public void Miss(){
		Instantiate(missEffect,transform.position,Quaternion.identity);
		audio.PlayOneShot(failSound);
	}
	
	public bool SDcheck(){
		// A ball within 2.4 units of the "target" object counts as in range.
		return Vector3.Distance(myTransform.position,Aim.position)<2.4f;
	}
}
