/*
 * Handles the main menu. It keeps the screen awake, quits on Escape, wipes all PlayerPrefs on F1,
 * and for "Play" swaps this panel for the loading object and repositions the camera.
 */
using UnityEngine;

public class MainMenu_Script : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	}
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape))
		{
			Application.Quit ();
		}

		if (Input.GetKeyUp (KeyCode.F1)) {
			// Deletes every saved key, including level unlocks and "TotalCoins", so every level
			// except level 1 appears locked again.
			PlayerPrefs.DeleteAll (); 
			print ("==================dasdasda");//测试用
		}

	}

	public GameObject loading;
	public void BtnController (string btnName) {
		
		switch (btnName) {
		case "Play":
			loading.SetActive(true);
			this.gameObject.SetActive (false);
			// Sets the same position and rotation that LevelSelection_Script applies on "Back".
			GameObject.Find ("MainCamera").transform.position = new Vector3 (3.7f, 18.0f, 51.6f);
			GameObject.Find ("MainCamera").transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
			if (AndroidCall.Instance.KeyAd != 0) {
				AndroidCall.s_jo.CallStatic("TableScreenAd","0");
				Debug.Log ("======广告");
			}
			break;
		// "Rate" and "More" are accepted but do nothing.
		case "Rate":
			break;
		case "More":
			break;
		}
	}
}
