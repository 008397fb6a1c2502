/*
 * Level-finish zone: while a car-tagged collider is inside, the bar eases toward full and a
 * 5-second timer runs down, and on exit the timer resets and the bar eases back to empty. At zero
 * it shows the panel, freezes game time, shows at most one ad from whichever network is ready, and
 * stores a 1 under the current scene's name in PlayerPrefs for level1 through level9.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;

public class progressbarstartlevel : MonoBehaviour {

	public Image image1bar;
	public GameObject image2backgrnd;
	/// <summary>
	/// Static, so progressbar2 can read it, and static values outlive a scene load, which is why
	/// Start clears it.
	/// </summary>
	public static  bool add ;
	public float timer;
	public GameObject panel;
	public bool add1;

	// Use this for initialization
	void Start () {
		add1 = true;
		timer = 5;
		add = false;
		image1bar.enabled = false;
		image2backgrnd.SetActive (false);
		panel.SetActive (false);
		image1bar.fillAmount = 0;
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}

		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);

		HZInterstitialAd.Fetch ("LevelComplete");


	}

	
	// Update is called once per frame
	void Update () {
		if (add) {
						image1bar.enabled = true;
						timer -= Time.deltaTime;
						// Lerp closes a deltaTime fraction of the gap each frame, so at 60 fps the
						// bar goes from 0 to about 0.017.
						image1bar.fillAmount = Mathf.Lerp (image1bar.fillAmount, 1, Time.deltaTime);
						if (timer <= 0) {
								panel.SetActive (true);
								// With timeScale 0, deltaTime is 0, so the timer stays at or below
								// 0 and this block reruns every frame, and add1 limits the ad to
								// one showing.
								Time.timeScale = 0;

				image1bar.enabled = false;
				if (Advertisement.IsReady()){
					if (add1){
						Advertisement.Show ();
						add1=false;
					}		
				}

				else if (HZInterstitialAd.IsAvailable("LevelComplete")){
					if (add1){
						HZInterstitialAd.ShowWithOptions(new HZShowOptions { Tag = "LevelComplete" });
						add1=false;
					}		
				}
								if (Application.loadedLevelName == "level1") {
										PlayerPrefs.SetInt ("level1", 1);
								}
								if (Application.loadedLevelName == "level2") {
										PlayerPrefs.SetInt ("level2", 1);
								}
								if (Application.loadedLevelName == "level3") {
										PlayerPrefs.SetInt ("level3", 1);
								}
								if (Application.loadedLevelName == "level4") {
										PlayerPrefs.SetInt ("level4", 1);
								}
								if (Application.loadedLevelName == "level5") {
										PlayerPrefs.SetInt ("level5", 1);
								}
								if (Application.loadedLevelName == "level6") {
										PlayerPrefs.SetInt ("level6", 1);
								}
								if (Application.loadedLevelName == "level7") {
										PlayerPrefs.SetInt ("level7", 1);
								}
								if (Application.loadedLevelName == "level8") {
										PlayerPrefs.SetInt ("level8", 1);
								}
								if (Application.loadedLevelName == "level9") {
										PlayerPrefs.SetInt ("level9", 1);
								}
						}


				}

		if(!add){image1bar.fillAmount = Mathf.Lerp (image1bar.fillAmount, 0, Time.deltaTime);}

			   }
	void OnTriggerEnter(Collider col) {
		if (col.tag == "car") {


			add=true;	
			image2backgrnd.SetActive (true);
			image1bar.fillAmount = Mathf.Lerp (image1bar.fillAmount, 1, Time.deltaTime);

				}
		}

void OnTriggerExit(Collider col) {
	if (col.tag == "car") {

		image2backgrnd.SetActive (false);
				add=false;
			
		timer = 5;
	}
}

						
	}
