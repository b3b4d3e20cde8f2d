/*
 * Runs the camera's ending move. Start moves the camera to the level's stored position when one is
 * set. Once the characters meet, Update sets the win flag at once if the camera is within
 * minDistance of the tracked character. Otherwise it starts a single iTween path toward the
 * character, and the path's oncomplete callback sets the win flag.
 */
using UnityEngine;
using System.Collections;

public class CameraManager : MonoBehaviour {


	/// <summary>
	/// Set after the first CameraAnim call, so the tween starts only once.
	/// </summary>
	bool flag;

	public float lookDistance = 10;
	public float minDistance = 7;

	public float moveTime = 5;
	public float lookSpeed = 1;
	Vector3 camOrgPos;

	// Use this for initialization
	void Start () {
		camOrgPos = transform.localPosition;

		if (GameManager.instance.Levels [GameManager.instance.CurrentLevelID].CamPosition != Vector3.zero) {
			transform.localPosition = GameManager.instance.Levels [GameManager.instance.CurrentLevelID].CamPosition;
		}
	}

	// Update is called once per frame
	void Update () {
	    if (GameManager.instance.TheyMet) {
		    var distance = Vector3.Distance(TileManager.nino.position,transform.position);
            if (distance <= minDistance)
            {
                GameManager.instance.ShowWin = true;
            }
            else
            {
                if (!flag){
                    CameraAnim();
                    flag = true;
                }
            }
	    }
	}

    private void CameraAnim()
    {
        AudioManager.Play2D("CloseUp");
        var dOffset = transform.localPosition - camOrgPos;
        
        // These offsets shift the path's end point with the character. For example, a character at
        // x 3.3 gives an offset of -1 and an end x of 8.5.
        var offset = (2.3f - TileManager.nino.position.x);
        var offset2 = (1f - TileManager.nino.position.z);
        
        var ht = new Hashtable();
        ht["path"] = new Vector3[] {new Vector3(10.5f, 10, -7.5f) + dOffset, new Vector3(7.5f - offset,6,-4 - offset2),};
        ht["time"] = moveTime;
        // iTween calls SetShowWin on this object by name when the path ends.
        ht["oncomplete"] = "SetShowWin";
        iTween.MoveTo(gameObject, ht);
    }

    private void SetShowWin()
    {
        GameManager.instance.ShowWin = true;
    }
}
