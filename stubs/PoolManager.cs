// Replacement for PoolManager, written from AudioManager's calls: named pools that hand out copies
// of a prefab and take them back after some seconds of frame time, to hand them out again.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PoolManager
{
	public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool> ();
}

// A pool is an object of the scene named after it, which registers itself when it wakes.
public class SpawnPool : MonoBehaviour
{
	List<GameObject> despawned = new List<GameObject> ();
	Dictionary<GameObject, float> timers = new Dictionary<GameObject, float> ();

	void Awake ()
	{
		PoolManager.Pools[gameObject.name] = this;
	}

	public GameObject Spawn (GameObject prefab, Vector3 position, Quaternion rotation)
	{
		var obj = despawned.Find (o => o.name == prefab.name) ?? Instantiate (prefab);
		despawned.Remove (obj);
		obj.transform.position = position;
		obj.SetActive (true);
		return obj;
	}

	public void Despawn (GameObject obj, float seconds)
	{
		timers[obj] = seconds;
	}

	void Update ()
	{
		foreach (var obj in timers.Keys.ToList ()) {
			timers[obj] -= Time.deltaTime;
			if (timers[obj] <= 0) {
				timers.Remove (obj);
				obj.SetActive (false);
				despawned.Add (obj);
			}
		}
	}
}
