/*
 * Caches its own transform on wake and exposes a ball object field; Start is empty.
 */
using UnityEngine;

//	Enemy Functional Component
[ System.Serializable ]
public class EnemyHasBall : MonoBehaviour {
  public GameObject bBall;
  private Transform myTransform = null;
  public virtual void Awake() {
    myTransform = transform;
  }

  public virtual void Start () {
  }
}
