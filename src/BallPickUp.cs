/*
 * Lets the player pick up a ball tagged basketball0 by touching it. While both the player and the
 * ball report holding, the ball is kept at ballLocation every frame. The pickup collider stays off
 * while carrying and comes back only on the ground after the ball is lost. A one-second
 * AttackTimer blocks a pickup straight after a grab.
 */
using UnityEngine;

public class BallPickUp : MonoBehaviour {
	public AudioClip pickSound;
	
	public Transform pickUpEffect;
	public Transform ballLocation;
	public Transform bBall;
	public bool isNetwork;
	
	public BoxCollider box;
	
	private Player play;
	private Ball ball;
	
	public float AttackTimer=0;
	
	void Awake(){
		isNetwork=startScript.isNetwork;
		Transform com=transform.parent;
		play = com.GetComponent(typeof(Player)) as Player;
	}
	
    void OnTriggerEnter(Collider other){
		// Update clamps AttackTimer to exactly 0, so this check blocks pickups only during the
		// cooldown set by getBall.
		if(AttackTimer!=0) return;
		if(other.tag=="basketball0"){
			ball = other.collider.transform.GetComponent(typeof(Ball)) as Ball;
			bBall = other.collider.transform;
			if(!isNetwork)
			if(play.HasBall==0){
				getBall();
			}
		}
	}
    
    // Update is called once per frame
    void Update () {
        keepBall();
		
		if(AttackTimer>0) AttackTimer-=Time.deltaTime;
        if(AttackTimer<0) AttackTimer=0;
	}
	
	[RPC]
	public virtual void getBall(){
		if(ball.IsHold==0){
			AttackTimer=1;
			play.HasBall = 1;
			play.IsRun = 1;
			ball.IsHold=1;
            // The game state changes only when the ball arrives from a different owner, and never
            // in the tutorial.
            if (ball.Owner != "Player"&&!startScript.tutorial) SingletonRule.Instance().ChangeState(GameState.noattack);
			ball.Owner="Player";
			
			audio.PlayOneShot(pickSound);
			box.enabled=false;
			Instantiate(pickUpEffect,ballLocation.position,Quaternion.identity);
		}
	}
	
	[RPC]
	public virtual void keepBall(){
                
		if(bBall&&play){
            if (play.HasBall == 1 && ball.IsHold == 1) {				
                //ball position
                bBall.position = ballLocation.position;
				box.enabled=false;
                
                if (bBall.animation && play.IsRun == 1){                                            
                    bBall.parent.position = ballLocation.position;
                    bBall.animation.Play("ballRun");
                }
            }
            else {
                // If either flag is cleared, the ball is no longer carried, so the player is
                // marked as empty handed.
                play.HasBall = 0;
                if (play.FPSControl.grounded) box.enabled=true;
				else box.enabled=false;
            }
        }
	}
}
