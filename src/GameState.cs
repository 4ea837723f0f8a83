/*
 * Declares a serializable enum of ten game state values.
 */
using UnityEngine;

[System.Serializable]
public enum GameState
{
	first,
	second,
	third,
	start,
	noattack,
	attack1,
	attack2,
	notStart,
	wait,
	finish,
}
