/*
 * On a hit, spawns the hit effect at this object and plays the hit sound once.
 */
using UnityEngine;

public class AIvisual : MonoBehaviour {
	public AImanager playAI;
	public GameObject beAttackEffect;
	public AudioClip beAttackSound;
	
	public virtual void attacked(){
		Instantiate(beAttackEffect,transform.position,Quaternion.identity);
        audio.PlayOneShot(beAttackSound);
		
	}
}
