/*
 * Every 200th frame, picks a random car from one of the two lists with equal odds and sends it
 * across with iTween.
 */
using UnityEngine;
using System.Collections;

public class CarGo : MonoBehaviour {

	public Transform[] carTo;
	public Transform[] carFrom;
	public Transform start;
	public Transform end;
	private Transform carSelect;


	void Update () {
		if ( Time.frameCount  % 200 == 0){
		if (Random.Range(0,1.0f) > 0.5f){
			carSelect = carTo[Random.Range(0,carTo.Length)];
			carSelect.position = start.position;
			Hashtable toArgs = new Hashtable();
			toArgs.Add("position", end.position);
			toArgs.Add("axis", "y");
			// The int overload of Random.Range excludes the max, so speed is 3 to 7.
			toArgs.Add("speed", Random.Range(3,8));
			// MoveFrom animates from the given position back to the current one, so this car
			// travels from end to start.
			iTween.MoveFrom( carSelect.gameObject, toArgs);
		}
		else{
			carSelect = carFrom[Random.Range(0,carFrom.Length)];
			carSelect.position = end.position;
			Hashtable fromArgs = new Hashtable();
			fromArgs.Add("position", start.position);
			fromArgs.Add("axis", "y");
			fromArgs.Add("speed", Random.Range(3,8));
			iTween.MoveFrom( carSelect.gameObject, fromArgs);
		}
	}
	}
}
