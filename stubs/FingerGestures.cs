// Stand-in for the FingerGestures touch plug-in: the tap event that the scripts subscribe to. There is
// no touch screen here: the host calls the scripts' tap handlers directly.
using UnityEngine;

#pragma warning disable 67

public static class FingerGestures
{
	public delegate void FingerTapEventHandler(int fingerIndex, Vector2 fingerPos, int tapCount);
	public static event FingerTapEventHandler OnFingerTap;
}
