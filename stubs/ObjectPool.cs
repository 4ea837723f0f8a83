// Stand-in for the object pool script: keeps deactivated copies of its prefabs under its own object
// and hands them out again by the prefab's name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
	public static ObjectPool instance;
	public GameObject[] objectPrefabs;
	readonly List<GameObject> pooled = new List<GameObject>();

	void Awake() { instance = this; }

	/// <summary>A pooled copy of the prefab of that name, activated, or a new one unless onlyPooled.</summary>
	public GameObject GetObjectForType(string objectType, bool onlyPooled)
	{
		GameObject prefab = objectPrefabs.FirstOrDefault(p => p.name == objectType);
		if (!prefab) return null;
		GameObject obj = pooled.FirstOrDefault(p => p && p.name == objectType);
		if (obj)
		{
			pooled.Remove(obj);
			obj.transform.parent = null;
			obj.SetActive(true);
			return obj;
		}
		if (onlyPooled) return null;
		obj = (GameObject)Instantiate(prefab);
		obj.name = objectType;
		return obj;
	}

	/// <summary>Deactivates the object and keeps it under the pool.</summary>
	public void PoolObject(GameObject obj)
	{
		obj.SetActive(false);
		obj.transform.parent = transform;
		if (!pooled.Contains(obj)) pooled.Add(obj);
	}
}
