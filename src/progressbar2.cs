using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Three of these zones together show the 0.25 steps; other zones can push the same bar further.
/// </summary>
public class progressbar2 : MonoBehaviour {

	public Image image1bar;
	public GameObject image2backgrnd;
	public GameObject levelcomplt;
	public float timer;
	public bool done;
	// Use this for initialization
	void Start () {
		timer=5;
		levelcomplt.SetActive (false);
		image2backgrnd.SetActive (false);
		image1bar.fillAmount = 0;
	}

	// Update is called once per frame
	void Update () {

		if (done) {
			timer -= Time.deltaTime;
			if(timer<=0) {
			
				levelcomplt.SetActive (true);
				Time.timeScale = 0;
			}
		}
	}
	void OnTriggerEnter(Collider col) {
		// Entry only counts while progressbarstartlevel.add is true; exit below undoes only an entry that counted.
		if (col.tag == "car" && progressbarstartlevel.add) {
			done = true;
			image2backgrnd.SetActive (true);
			image1bar.fillAmount += 0.25f;
		}
	}
	void OnTriggerExit(Collider col) {
		if (col.tag == "car" && done) {
			done = false;
			// Leaving restarts the full five-second countdown.
			timer=5;
			image2backgrnd.SetActive (false);
			image1bar.fillAmount -= 0.5f;
		}
	}
}
