/*
 * Tests the hint button, music, effects, pooling and camera against engine state shared through
 * static fields. xUnit builds a new instance for each test, so the constructor rebuilds the world
 * every time: it empties the object list, clears both ad flags, boots and loads level 0. Label
 * runs one frame before it reads the button text.
 */
using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One class: xunit runs these one at a time over the engine's shared state.
public class JobTests
{
	GameObject button;

	public JobTests ()
	{
		// Clearing drops kept objects as well. Boot's new GameManager then reassigns instance in
		// Awake.
		GameObject.all.Clear ();
		Advertisement.ready = AdColony.videoAvailable = false;
		Scenes.Boot ();
		Scenes.Level (0, new Vector3 (10, 10, -10));
		button = GameObject.Find ("HintButton");
	}

	string Label ()
	{
		// The frame lets the level's scripts update the text before it is read.
		Engine.Frame (0.1f);
		return button.GetComponent<Text> ().text;
	}

	[Fact]
	public void UnityAdsVideoGivesAHintAndLocksTheButtonForADay ()
	{
		Assert.Equal ("N/A", Label ());
		Advertisement.ready = true;
		// A skipped video is expected to leave the button still offering one.
		Advertisement.result = ShowResult.Skipped;
		button.GetComponent<Button> ().onClick.Invoke ();
		Assert.Equal ("OK", Label ());
		Advertisement.result = ShowResult.Finished;
		button.GetComponent<Button> ().onClick.Invoke ();
		Assert.Equal ("✔", Label ());
		Assert.False (button.GetComponent<Button> ().enabled || AdsManager.isAdAvailable);
		Assert.Null (GameObject.Find ("AdPanel"));
		// Invariant formatting keeps the expected number's decimal point independent of the
		// current culture.
		Assert.Equal (FormattableString.Invariant ($"AvailableHints=1\nLastTimeVideo={GameManager.instance.LastTimeVideo}\n"),
			File.ReadAllText (Path.Combine (Application.persistentDataPath, "progress.txt")));
		// 86390 s ago is 10 s inside the 86400 s lock, so the button stays locked. 20 s more makes
		// 86410, 10 s past it, so it offers a video again.
		GameManager.instance.LastTimeVideo = DateTime.Now.toEpochTime () - 86390;
		Assert.Equal ("✔", Label ());
		GameManager.instance.LastTimeVideo -= 20;
		Assert.Equal ("OK", Label ());
	}

	[Fact]
	public void AdColonyVideoGivesAHintWhenUnityAdsHasNone ()
	{
		AdColony.videoAvailable = true;
		// This call throws unless a handler is already on OnVideoFinished. A false result is
		// expected to keep the button available.
		AdColony.OnVideoFinished (false);
		Assert.Equal ("OK", Label ());
		// ShowV4VC raises OnVideoFinished(true) and then OnV4VCResult(true, "Hint", 1).
		button.GetComponent<Button> ().onClick.Invoke ();
		Assert.Equal (1, GameManager.instance.AvailableHints);
		Assert.Equal ("✔", Label ());
	}

	[Fact]
	public void MusicFollowsTheSceneAndStopsOnWin ()
	{
		var music = GameObject.Find ("AudioManager").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying && music.clip.name == "level3");
		GameManager.instance.ShowWin = true;
		Engine.Frame (0.1f);
		Assert.False (music.isPlaying);
		Engine.LoadScene (1, "World", () => { });
		Assert.True (music.isPlaying && music.clip.name == "world");
		GameManager.instance.Stages[0].IdWorld = 7;
		Engine.LoadScene (3, "Level0", () => { });
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void EffectsPlayOnlyWithSoundOn ()
	{
		var output = new StringWriter ();
		// Redirecting Console captures what Debug.Log prints. The sounds played after SfxOnOff is
		// off must add nothing.
		Console.SetOut (output);
		AudioManager.Play2D ("Click");
		AudioManager.PlayLoop2D ("Sea");
		AudioManager.StopLoop2D ();
		GameManager.instance.SfxOnOff = false;
		Engine.Frame (0.1f);
		AudioManager.Play2D ("Undo");
		AudioManager.PlayLoop2D ("Sea");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("AudioManager plays click once\nAudioManager plays sea in a loop\nAudioManager stops sea\n", output.ToString ());
	}

	[Fact]
	public void Play3DReusesThePooledObjectOnceItIsBack ()
	{
		AudioManager.Play3D ("Star", new Vector3 (1, 2, 3));
		var pooled = GameObject.Find ("OneShot");
		Assert.True (pooled.transform.position == new Vector3 (1, 2, 3));
		Engine.Frame (0.1f);
		// After a 0.1 s frame the pool's Update has deactivated the copy.
		Assert.Null (GameObject.Find ("OneShot"));
		AudioManager.Play3D ("Star", Vector3.zero);
		Assert.Same (pooled, GameObject.Find ("OneShot"));
	}

	[Fact]
	public void CameraTakesTheLevelPositionAndFliesToTheCloseUp ()
	{
		var camera = GameObject.Find ("Camera").transform;
		Assert.True (camera.position == new Vector3 (9, 8, -6));
		GameManager.instance.TheyMet = true;
		// 50 frames are 5 s, and the close-up is not done yet. It finishes within two more frames.
		for (int frame = 0; frame < 50; frame++)
			Engine.Frame (0.1f);
		Assert.False (GameManager.instance.ShowWin);
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		Assert.True (GameManager.instance.ShowWin);
		Assert.True (Vector3.Distance (camera.position, new Vector3 (8.5f, 6, -3)) < 0.001f);
	}

	[Fact]
	public void CameraNearNinoShowsWinAtOnceAndAZeroCamPositionKeepsItsPlace ()
	{
		// TheyMet is set before loading. Because the GameManager is kept, the new level's scripts
		// see it, and the camera starts about 4 units from Nino.
		GameManager.instance.TheyMet = true;
		Scenes.Level (1, new Vector3 (5, 3, 0));
		Assert.True (GameObject.Find ("Camera").transform.position == new Vector3 (5, 3, 0));
		Assert.True (GameManager.instance.ShowWin);
	}
}
