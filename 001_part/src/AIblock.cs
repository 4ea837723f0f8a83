using UnityEngine;

[System.Serializable]
public class AIblock : MonoBehaviour {
}
