/*
 * Plays the game's music and sound effects through two AudioSources added in Start and held in
 * static fields. The first carries looping background music plus one-shot effects, and the second
 * carries a separate ambient loop. On each scene load, a music track is picked from the build
 * index and, for level scenes, from the current stage's world. The static Play2D, PlayLoop2D and
 * StopLoop2D let any code trigger sounds by string name; they return early while effects are off
 * or before Start has stored the instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	private static AudioSource _audio,_audio2;
	static AudioManager instance;
	public GameObject oneShotPrefab;
	public aud audios = new aud(); 
	private string currentSceneName;

	/// <summary>
	/// Serializable so the nested clip table appears in the Inspector and its slots are assigned
	/// there.
	/// </summary>
	[System.Serializable]
	public class aud{
		public AudioClip world;
		public AudioClip sea;

		public AudioClip level1;
		public AudioClip level2;
		public AudioClip level3;
		public AudioClip level4;
		public AudioClip level5;
		public AudioClip level6;

		public AudioClip swing;
		public AudioClip unswing;
		public AudioClip plup;
		public AudioClip click;
		public AudioClip undo;
		public AudioClip hint;
		public AudioClip takeHint;
		public AudioClip clickDisable;
		public AudioClip clickBack;
		public AudioClip levelSelect;
		public AudioClip tileSlide;
		public AudioClip tileSelect;
		public AudioClip tileFall;
		public AudioClip fireworks;
		public AudioClip run;
		public AudioClip closeUp;
		public AudioClip star;
		public AudioClip rotateTile;
		public AudioClip assembleTile;
		public AudioClip freezeTile;
		public AudioClip tictac;

	}

	void OnDisable(){
		_audio.Stop ();
	}

	void Awake(){
		// Keeps this object and its AudioSources across scene loads, so OnLevelWasLoaded runs on
		// every load and can switch the music.
		DontDestroyOnLoad (this);
	}

	// Use this for initialization
	void Start () {
		instance = this;
		_audio = gameObject.AddComponent<AudioSource>();
		_audio2 = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Build index picks the music: 1 plays the world theme, 2 stops music, and 3 or higher plays
	/// the track of the current stage's world, where IdWorld 3 gives level3. Index 0, or a world
	/// outside 1 to 6, leaves the clip null and stops playback.
	/// </summary>
	void OnLevelWasLoaded(int level){
		AudioClip _clip = null;

		if (level==1) 
			_clip = audios.world;
		else if (level==2)
			_clip = null;
		else if (level>=3){
			switch (GameManager.instance.Stages[GameManager.instance.CurrentStageID].IdWorld) {
			case 1:
				_clip = audios.level1;
				break;
			case 2:
				_clip = audios.level2;
				break;
			case 3:
				_clip = audios.level3;
				break;
			case 4:
				_clip = audios.level4;
				break;
			case 5:
				_clip = audios.level5;
				break;
			case 6:
				_clip = audios.level6;
				break;
			}
		}

		if (_clip != null) {
			_audio.clip = _clip;
			_audio.loop = true;
			_audio.Play ();
		} else {
			_audio.Stop();
		}
	}

	void StopBGM(){
		_audio.Stop ();
	}

	// Update is called once per frame
	void Update () {
		if (GameManager.instance.SfxOnOff) {
			// Muting goes through the global AudioListener, so the effects toggle silences every
			// source, music included.
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}

		// Runs every frame, so in scenes whose name contains "Level" the music keeps being stopped
		// while either win or game over is set.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name.Contains ("Level")) {
			if (GameManager.instance.ShowWin || GameManager.instance.IsGameOver) {
				_audio.Stop ();
			}
		}
	}

	public static void Play3D(string _clip,Vector3 position){		
		AudioClip clip = new AudioClip ();

		if (clip == null) {
			return;
		}
		// A pooled one-shot object plays the clip at the given position and is despawned after the
		// clip's length.
		GameObject obj = PoolManager.Pools ["Audio"].Spawn (instance.oneShotPrefab, position, Quaternion.identity);
		AudioSource aSource = obj.GetComponent<AudioSource> ();
		aSource.clip = clip;
		aSource.Play ();
		PoolManager.Pools ["Audio"].Despawn (obj, clip.length);
	}

	public static void _Play2D(string _clip){
		AudioClip clip = new AudioClip();

		if (clip == null ){ 
			return;
		}
		GameObject obj =PoolManager.Pools["Audio"].Spawn(instance.oneShotPrefab,Vector3.zero,Quaternion.identity);
		AudioSource aSource = obj.GetComponent<AudioSource> ();
        aSource.volume = 0.3f;
        aSource.PlayOneShot (clip);
		PoolManager.Pools ["Audio"].Despawn (obj, clip.length);
	}


	/// <summary>
	/// Only "Sea" selects a clip; any other name restarts whatever clip the second source already
	/// holds.
	/// </summary>
	public static void PlayLoop2D(string clip){
		if (!GameManager.instance.SfxOnOff) {
			return;
		}

		if (!instance) {
			return;
        }

		switch (clip) {
		case "Sea":
			_audio2.clip = instance.audios.sea;
			break;
		}

		_audio2.loop = true;
		_audio2.Play();
	}

	public static void StopLoop2D(){
		if (!instance) {
			return;
		}
		_audio2.Stop ();
	}
    
	/// <summary>
	/// Unknown names fall through the switch and play nothing. Effects use PlayOneShot on the music
	/// source, so they layer over the looping track instead of replacing it.
	/// </summary>
	public static void Play2D(string clip){
		if (!GameManager.instance.SfxOnOff) {
			return;
		}

		if (!instance) {
			return;
		}

		switch (clip) {
		case "Swing":
			_audio.PlayOneShot(instance.audios.swing);
			break;
		case "Unswing":
			_audio.PlayOneShot(instance.audios.unswing);
			break;

		case "Plup":
			_audio.PlayOneShot(instance.audios.plup);
			break;

		case "Click":
			_audio.PlayOneShot (instance.audios.click);
			break;
		case "Undo":
			_audio.PlayOneShot (instance.audios.undo);
			break;
		case "Hint":
			_audio.PlayOneShot(instance.audios.hint);
			break;

		case "TakeHint":
			_audio.PlayOneShot(instance.audios.takeHint);
			break;

		case "LevelSelect":
			_audio.PlayOneShot(instance.audios.levelSelect);
			break;
		
		case "ClickDisable":
			_audio.PlayOneShot (instance.audios.clickDisable);
			break;
		case "ClickBack":
			_audio.PlayOneShot (instance.audios.clickBack);
			break;
		case "TileSlide":
			_audio.PlayOneShot (instance.audios.tileSlide);
			break;
		case "TileSelect":
			_audio.PlayOneShot (instance.audios.tileSelect);
			break;

		case "TileFall":
			_audio.PlayOneShot (instance.audios.tileFall);
			break;

		case "Fireworks":
			_audio.PlayOneShot (instance.audios.fireworks);
			break;

		case "Run":
			_audio.PlayOneShot (instance.audios.run);
			break;
		case "CloseUp":
			_audio.PlayOneShot (instance.audios.closeUp);
			break;
		case "Star":
			_audio.PlayOneShot(instance.audios.star);
			break;
		case "RotateTile":
			_audio.PlayOneShot (instance.audios.rotateTile);
			break;
		case "AssembleTile":
			_audio.PlayOneShot (instance.audios.assembleTile);
			break;
		case "FreezeTile":
			_audio.PlayOneShot (instance.audios.freezeTile);
			break;

		case "TicTac":
			_audio.PlayOneShot (instance.audios.tictac);
			break;
		}
	}

}
