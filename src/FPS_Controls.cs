/*
 * Declares serializable enums for touch control phases and a three-axis constraint choice.
 */
using UnityEngine;

[System.Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers,
}

[System.Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}
