/*
 * Gives an AI player a ball to chase and lets it pick that ball up on contact. FindClosestBall
 * chooses the nearest free ball and prefers ones not in flight. The trigger marks the ball as held
 * by Com. Update keeps a held ball at ballLocation; once the ball is lost, it clears HasBall and
 * reopens the pickup collider on the ground. A one-second pickTimer stops a repeat pickup, and a
 * missing ball is searched for again each frame.
 */
using UnityEngine;

public class EnemyPickBall : MonoBehaviour {
	public AudioClip pickSound;
	
	public Transform pickUpEffect;
	public Transform ballLocation;
	public Transform bBall;
	
	public AImanager playAI;
	
	public BoxCollider box;
	
	private Ball ball;
	
	private float pickTimer=0;
	
	// Use this for initialization
	void Start () {
		GameObject first = GameObject.FindGameObjectWithTag("basketball0");
		bBall = first ? first.transform : null;
		if(!bBall) {
			// With no ball found, ball stays unset, and Update keeps calling ChangeBall until a
			// ball exists.
			ChangeBall();
			box.enabled=false;
		}
		else {
			ball = bBall.GetComponent(typeof(Ball)) as Ball;
			box.enabled=false;
		}
	}
	
	public virtual void ChangeBall(){
		// With no free ball on court (all held, or pooled between levels) the old one is kept.
		GameObject closest = FindClosestBall();
		if(!closest) return;
		bBall=closest.transform;
        ball = bBall.GetComponent(typeof(Ball)) as Ball;
	}
	
    public virtual GameObject FindClosestBall()
	{
		GameObject[] gameObjects;
        gameObjects = GameObject.FindGameObjectsWithTag("basketball0");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
		Ball bb = null;
		Vector3 diff;
		foreach (GameObject go in gameObjects)
		{
			bb = go.transform.GetComponent(typeof(Ball)) as Ball;
			if(bb.IsHold==0&&!bb.hasFly)
				{
				diff = go.transform.position - position;
                // Squared distance skips the square root but keeps the same order between
                // candidates.
                float curDistance = diff.sqrMagnitude;
                if (curDistance < distance)
                {
                    closest = go;
                    distance = curDistance;
                }
			}
		}
		// The second pass still skips held balls, so a null result is possible.
		if(!closest)
		{
			// distance is still Infinity here, because the first pass matched nothing.
			foreach (GameObject go in gameObjects)
			{
			bb = go.transform.GetComponent(typeof(Ball)) as Ball;
			if(bb.IsHold==0)
				{
				diff = go.transform.position - position;
                float curDistance = diff.sqrMagnitude;
                if (curDistance < distance)
                {
                    closest = go;
                    distance = curDistance;
                }
			}
        }
			
		}
		
        return closest;
	}
	
    void OnTriggerEnter(Collider other){
		if(pickTimer!=0) return;
		if(other.tag=="basketball0"){
			ball = other.collider.transform.GetComponent(typeof(Ball)) as Ball;
			bBall = other.collider.transform;
			// Only a free ball can be taken, and only by an AI that is not already carrying one.
			if(ball.IsHold==0&&playAI.HasBall==0){
				pickTimer=1;
				box.enabled=false;
				playAI.HasBall = 1;
				playAI.IsRun=1;
				ball.IsHold=1;
				ball.Owner="Com";
				audio.PlayOneShot(pickSound);
				
                bBall.animation.Play("ballRun");
				Instantiate(pickUpEffect,ballLocation.position,Quaternion.identity);
			}
		}
	}
	
    // Update is called once per frame
    void Update () {
		if(pickTimer>0) pickTimer-=Time.deltaTime;
		if(pickTimer<0) pickTimer=0;
 		if(bBall&&playAI){
            if (playAI.HasBall == 1 && ball.IsHold == 1) {
                //ball position
                
                bBall.position = ballLocation.position;
                
                if (bBall.animation && playAI.IsRun == 1){                                            
                    bBall.parent.position = ballLocation.position;
                }
                else{
                    // When the AI holds the ball but is not running, the ball stays at
                    // ballLocation without its run animation.
                    bBall.animation.Stop();
                }
            }
            else {
                playAI.HasBall = 0;
                if (playAI.grounded) {
                    // In mode 1 the AI never reopens its pickup collider.
                    if (startScript.mode != 1) box.enabled = true;
                }
                else box.enabled = false;
            }
        }
        else ChangeBall();
	}
}
