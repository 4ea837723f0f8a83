using UnityEngine;

[System.Serializable]
public class ContinueCoin : MonoBehaviour {
	/// <summary>
	/// Coins that pay for a continue in Arcade; a good result earns one.
	/// </summary>
	public static int coin = 0;
	public static ContinueCoin Instance;
	public virtual void Awake() {
		Instance = this;
	}
	public virtual void AddCoin(int n) {
		coin += n;
	}
}
