// The scenes' part: their objects, scripts and inspector values, for the start and the tests.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// Scene 0. Stage 0 lies in world 3; level 0 has its camera at (9, 8, -6), level 1 at zero.
	public static void Boot ()
	{
		var game = new GameObject ("GameManager").AddComponent<GameManager> ();
		game.Stages = new[] { new GameManager.Stage { IdWorld = 3 } };
		game.Levels = new[] { new GameManager.Level { CamPosition = new Vector3 (9, 8, -6) }, new GameManager.Level () };
		var audio = new GameObject ("AudioManager").AddComponent<AudioManager> ();
		foreach (var clip in typeof (AudioManager.aud).GetFields ())
			clip.SetValue (audio.audios, new AudioClip { name = clip.Name, length = 1 });
		audio.oneShotPrefab = new GameObject ("OneShot");
		audio.oneShotPrefab.AddComponent<AudioSource> ();
		audio.oneShotPrefab.SetActive (false);
		Engine.Frame (0.1f);
	}

	// A level scene, at index 3, for the level that the player picked.
	public static void Level (int levelID, Vector3 camera)
	{
		GameManager.instance.CurrentLevelID = levelID;
		Engine.LoadScene (3, "Level" + levelID, () => {
			new GameObject ("Nino").transform.position = new Vector3 (3.3f, 0, 2);
			new GameObject ("TileManager").AddComponent<TileManager> ();
			new GameObject ("Camera").AddComponent<CameraManager> ().transform.position = camera;
			new GameObject ("Audio").AddComponent<SpawnPool> ();
			new GameObject ("LevelManager");
			var ads = new GameObject ("AdsManager").AddComponent<AdsManager> ();
			ads.panel = new GameObject ("AdPanel");
			ads.closeButton = new GameObject ("CloseButton");
			ads.button = new GameObject ("HintButton").AddComponent<Button> ();
			ads.button.gameObject.AddComponent<Text> ();
		});
		Engine.Frame (0.1f);
	}
}
