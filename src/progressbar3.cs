/*
 * Trigger zone: a car-tagged collider entering shows the background and adds 0.25 to the bar, and
 * exiting hides it and subtracts 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class progressbar3 : MonoBehaviour {

	public Image image1bar;
	public GameObject image2backgrnd;

	
	// Use this for initialization
	void Start () {
		image2backgrnd.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
		

	}

	void OnTriggerEnter(Collider col) {
		if (col.tag == "car") {

			image2backgrnd.SetActive (true);
			image1bar.fillAmount += 0.25f;
			}

	}
	
	void OnTriggerExit(Collider col) {
		if (col.tag == "car") {
	
			image2backgrnd.SetActive (false);
			// Image clamps fillAmount to 0..1, so 0.25 minus 0.5 leaves 0.
			image1bar.fillAmount -= 0.5f;
			}
	}
}
