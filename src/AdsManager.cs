/*
 * Offers a rewarded video for one extra hint, trying Unity Ads first and falling back to an
 * AdColony V4VC zone. Start initializes both networks, registers the AdColony callbacks and wires
 * the button to ShowAd. A finished ad on either path reaches AddFreeHint, which stamps the watch
 * time, adds a hint and saves. Update polls every frame to set the button's label, its enabled
 * state and the shared availability flag.
 */
using Prime31;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
	public Button button;
	public GameObject panel;
	public GameObject closeButton;
	/// <summary>
	/// Static, so other code can read it without a reference; Update rewrites it every frame.
	/// </summary>
	public static bool isAdAvailable;

	// your AdColony zone id
	public string zoneID = "YOUR_ADCOLONY_ZONE_ID";

	// 24 Hrs = 86.400 sn
	public float videoAdInterval = 86400;
	private Text label;
	private AdsManager instance;

	void Start()
	{
		instance = this;
		isAdAvailable = false;

		if (!Advertisement.isInitialized) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		}

		// AdColony configuration and events
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;

		Debug.Log("ZoneID: " + zoneID);

		AdColony.Configure(
			"version:1.0,store:google",
			"YOUR_ADCOLONY_APP_ID",
			zoneID);

		button.onClick.AddListener(() => {
			this.ShowAd();
		});

		label = button.GetComponentInChildren<Text>();
	}

	void OnVideoFinished (bool ad_was_shown)
	{
		Debug.Log("On AdColony Video Finished");
		if (ad_was_shown) {
			AddFreeHint();
		}
	}

	void OnV4VCResult(bool success, string name, int amount) {
		if (success) {
			Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
		} else {
			Debug.LogWarning("V4VC FAILED!");
		}
	}

	void ShowAd()
	{
		// First check if the Unity ad is ready
		if (Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions();
			// Only a Finished result grants the hint; skipped or failed results grant nothing.
			options.resultCallback = result => {
				if (result == ShowResult.Finished) {
					this.AddFreeHint ();
				}
			};

			Advertisement.Show (null, options);

		} else if (AdColony.IsV4VCAvailable(this.zoneID)) {
			AdColony.ShowV4VC (true, this.zoneID);
		}
	}

	private void AddFreeHint() {
		if (panel && closeButton) {
			panel.SetActive (false);

			// When the close button is showing, the LevelManager object is asked to close the ad
			// panel; DontRequireReceiver avoids an error if nothing handles the message.
			if (closeButton.activeSelf) {
				GameObject LM = GameObject.Find ("LevelManager");
				LM.SendMessage("CloseAdPanel", SendMessageOptions.DontRequireReceiver);
			}
		}

		GameManager.instance.LastTimeVideo = DateTime.Now.toEpochTime ();
		GameManager.instance.AvailableHints += 1;
		DataManager.Save ();
	}

	void Update()
	{
		// Cooldown in epoch seconds: with the default 86400, a video watched at time T keeps the
		// button disabled with a check mark until T + 86400. The label check only gates UI
		// changes, and isAdAvailable is set either way.
		if (GameManager.instance.LastTimeVideo + videoAdInterval > DateTime.Now.toEpochTime ()) {
			if (label != null) {
				button.GetComponentInChildren<Text> ().text = "✔";
				button.GetComponent<Button> ().enabled = false;
			}
			isAdAvailable = false;

		} else if (Advertisement.IsReady() || AdColony.IsV4VCAvailable(this.zoneID)) {
			if (label != null) {
				button.GetComponent<Button> ().enabled = true;
				button.GetComponentInChildren<Text> ().text = "OK";
			}
			isAdAvailable = true;

		} else {
			if (label != null) {
				button.GetComponentInChildren<Text> ().text = "N/A";
				button.GetComponent<Button> ().enabled = false;
			}
			isAdAvailable = false;
		}
	}
}
