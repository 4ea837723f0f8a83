/*
 * Keeps the current GameState in a static field and exposes the last component to wake through
 * Instance(). ChangeState stores the state, then calls Action, which shows ringEffect only for
 * notStart and noattack. NoAttackCheck tests a position only while the state is noattack.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class SingletonRule : MonoBehaviour {
	static SingletonRule instance;
	public static GameState state = default(GameState);
	public GameObject ringEffect;
	public static SingletonRule Instance() {
		return instance;
	}
	public virtual void Awake() {
		// Every Awake overwrites instance, so with several copies the last to wake wins.
		instance = this;
	}
	public virtual void Start() {
		state = GameState.wait;
		ringEffect.SetActive(false);
	}
	public virtual void Action(GameState actionState) {
		switch (actionState) {
			case GameState.finish :
			{	//finish
				ringEffect.SetActive(false);
				break;
			}
			case GameState.wait :
			{	//wait
				ringEffect.SetActive(false);
				break;
			}
			case GameState.notStart :
			{	//notStart
				ringEffect.SetActive(true);
				break;
			}
			case GameState.noattack :
			{	//noattack
				ringEffect.SetActive(true);
				break;
			}
			case GameState.attack1 :
			{	//attack1
				ringEffect.SetActive(false);
				break;
			}
			case GameState.attack2 :
			{	//attack2
				ringEffect.SetActive(false);
				break;
			}
			default :
			{
				ringEffect.SetActive(false);
				break;
			}
		}
	}
	public virtual void ChangeState(GameState actionState) {
		state = actionState;
		Action(state);
		Debug.Log("State to :" + actionState);
	}
	public virtual bool CheckState(GameState actionState) {
		return state == actionState;
	}
	public virtual bool NoAttackCheck(Vector3 Pos) {
		bool canAttack = true;
		if (state == GameState.noattack) {
			// A position within 6 units, including exactly 6, sets canAttack to false; in any
			// other state it stays true.
			if (Vector3.Distance(transform.position , Pos) <= 6) {
				Debug.Log("out of range");
				canAttack = false;
			}
			else {
				Debug.Log("in range");
				canAttack = true;
			}
		}
		return canAttack;
	}
}
