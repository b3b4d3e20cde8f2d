// Replacement for iTween, written from CameraManager's call: MoveTo walks the object from where it
// stands through the path's points in straight lines over "time" seconds of frame time, ends on
// the last point, then calls the "oncomplete" method on the object by name.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	List<Vector3> points = new List<Vector3> ();
	float time, elapsed;
	string oncomplete;

	public static void MoveTo (GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.points.Add (target.transform.position);
		tween.points.AddRange ((Vector3[]) args["path"]);
		tween.time = (float) args["time"];
		tween.oncomplete = (string) args["oncomplete"];
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= time) {
			transform.position = points[points.Count - 1];
			enabled = false;
			gameObject.SendMessage (oncomplete);
			return;
		}
		// Each leg of the path takes the same share of the time.
		float leg = elapsed / time * (points.Count - 1);
		int i = (int) leg;
		transform.position = points[i] + (points[i + 1] - points[i]) * (leg - i);
	}
}
