/*
 * When woken, stores the scene's Nino transform in a static field.
 */
using UnityEngine;

public class TileManager : MonoBehaviour {

	public static Transform nino;

	void Awake () {
		nino = GameObject.Find ("Nino").transform;
	}
}
