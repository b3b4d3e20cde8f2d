using UnityEngine;

public class GameManager : MonoBehaviour {

	// The game's state, kept across scene loads; the scene fills Stages and Levels.
	public static GameManager instance;

	public Stage[] Stages;
	public Level[] Levels;
	public int CurrentStageID;
	public int CurrentLevelID;

	public bool SfxOnOff = true;
	public bool ShowWin;
	public bool IsGameOver;
	public bool TheyMet;

	public int AvailableHints;
	// Epoch seconds: a double keeps the 24 h lock to the second.
	public double LastTimeVideo;

	[System.Serializable]
	public class Stage{
		public int IdWorld;
	}

	[System.Serializable]
	public class Level{
		public Vector3 CamPosition;
	}

	void Awake(){
		instance = this;
		DontDestroyOnLoad (this);
	}
}
