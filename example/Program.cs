// The start: it does what the engine and the scenes would (Scenes.cs), sets what the rest of the
// game would set, and prints what the scripts did, job by job.
using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

// Boot creates the GameManager and AudioManager, which DontDestroyOnLoad keeps across loads. Each
// LoadScene then sends its index through OnLevelWasLoaded to every object, kept ones included.
Console.WriteLine ("== Music: scenes 1 and 2, then level 0 of a stage in world 3");
Scenes.Boot ();
Engine.LoadScene (1, "World", () => { });
Engine.LoadScene (2, "Stages", () => { });
Scenes.Level (0, new Vector3 (10, 10, -10));
// Level 0 has CamPosition (9, 8, -6), so the camera placed at (10, 10, -10) is expected to have
// moved there.
var camera = GameObject.Find ("Camera").transform;
Console.WriteLine ("Camera at level 0's CamPosition: " + camera.position);

Console.WriteLine ("== Hint button");
var button = GameObject.Find ("HintButton").GetComponent<Button> ();
// The frame comes first so the level's scripts run Start and Update and refresh the label before
// it is printed.
void Show (string when)
{
	Engine.Frame (0.1f);
	Console.WriteLine ($"{when}: {button.GetComponent<Text> ().text}, enabled {button.enabled}, hints {GameManager.instance.AvailableHints}");
}
Show ("No video");
Advertisement.ready = true;
Show ("Unity Ads has one");
button.onClick.Invoke ();
Show ("After the click");
// The tests expect this file to hold AvailableHints and LastTimeVideo after a finished video.
Console.Write (File.ReadAllText (Path.Combine (Application.persistentDataPath, "progress.txt")));
// Moving the last video back 86401 s, one second past a 24 h day of 86400 s, ends the lock.
GameManager.instance.LastTimeVideo -= 86401;
Advertisement.ready = false;
AdColony.videoAvailable = true;
Show ("A day later, AdColony has one");
button.onClick.Invoke ();
Show ("After the click");

Console.WriteLine ("== Effects");
AudioManager.Play2D ("Click");
AudioManager.PlayLoop2D ("Sea");
AudioManager.StopLoop2D ();
AudioManager.Play3D ("Star", Vector3.zero);
// Find skips inactive objects, so this finds the spawned copy and not the inactive prefab.
var pooled = GameObject.Find ("OneShot");
Engine.Frame (0.1f);
Console.WriteLine ("Back in the pool: " + (GameObject.Find ("OneShot") == null));
AudioManager._Play2D ("Star");
// Spawn hands back a despawned object of the prefab's name before it instantiates a new one, so
// this is expected to print True.
Console.WriteLine ("Reused: " + (GameObject.Find ("OneShot") == pooled));
GameManager.instance.SfxOnOff = false;
Engine.Frame (0.1f);
Console.WriteLine ("Sound off: AudioListener.volume " + AudioListener.volume);
AudioManager.Play2D ("Click");
GameManager.instance.SfxOnOff = true;

Console.WriteLine ("== Close-up: the heroes meet");
GameManager.instance.TheyMet = true;
// Frames are counted in 0.1 s steps until the close-up sets ShowWin.
float time = 0;
for (; !GameManager.instance.ShowWin; time += 0.1f)
	Engine.Frame (0.1f);
Console.WriteLine ($"ShowWin after {time:F1} s, camera at {camera.position}");
Engine.Frame (0.1f);

Console.WriteLine ("== Level 1: a zero CamPosition, the camera near Nino");
// ShowWin is reset because the kept GameManager would otherwise carry level 0's win into level 1.
GameManager.instance.ShowWin = false;
// Level 1 uses the default Level, so its CamPosition is zero. TheyMet is still true from the
// close-up.
Scenes.Level (1, new Vector3 (5, 3, 0));
Console.WriteLine ("Camera kept at " + GameObject.Find ("Camera").transform.position + ", ShowWin " + GameManager.instance.ShowWin);
// SendMessage calls StopBGM on every component that has it and warns if none does.
GameObject.Find ("AudioManager").SendMessage ("StopBGM");
