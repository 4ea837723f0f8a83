using UnityEngine;

[System.Serializable]
public class Groundhit : MonoBehaviour {
	/// <summary>
	/// Set to 1 when the player releases an aimed throw.
	/// </summary>
	public static int s_ThrowCount = 0;
}
