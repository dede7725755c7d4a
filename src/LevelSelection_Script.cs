/*
 * Drives the level-select screen. Start hides every unlocked-level button, then Update polls saved
 * PlayerPrefs each frame and swaps the locked button for the unlocked one once a level's key is
 * set. BtnController stores the chosen zero-based level under "SelectLevel", sets the shared
 * static loadedLevelName, and hides this panel in favour of the loading object or the menu. Both
 * button arrays are indexed in parallel: index k-1 belongs to key "Levelk".
 */
using UnityEngine;

public class LevelSelection_Script : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared across scenes and instances; BtnController sets it to "GamePlay" and
	/// PlayerSelection_Script sets it to "Menu".
	/// </summary>
	public static string loadedLevelName;
	public GameObject[] UnLockedButton;
	public GameObject[] LockedButton;
	public GameObject loading;
	public GameObject Menu;
	/// <summary>
	/// Starting with every unlocked button hidden means only levels that LevelHandler finds
	/// unlocked become visible from the first frame on.
	/// </summary>
	void Start()
	{
		for (int i = 0; i < UnLockedButton.Length; i++)
		{
			UnLockedButton[i].SetActive(false);
		}
	}

	void Update()
	{
		// Runs every frame, so an unlock written to PlayerPrefs anywhere shows up without
		// reopening the screen. It only ever reveals buttons and never hides them again.
		LevelHandler();
	}

	/// <summary>
	/// Both arrays need at least twelve elements, because indices 0 to 11 are used unconditionally.
	/// </summary>
	void LevelHandler()
	{
		// GetInt returns 0 for a missing key, so level 1 is shown even on a fresh install where
		// "Level1" was never written.
		if (PlayerPrefs.GetInt("Level1") == 0 || PlayerPrefs.GetInt("Level1") == 1)
		{
			UnLockedButton[0].SetActive(true);
			LockedButton[0].SetActive(false);

		}
		// Levels 2 to 12 need the key to be exactly 1; a missing key (0) or any other value leaves
		// the locked button visible.
		if (PlayerPrefs.GetInt("Level2") == 1)
		{
			UnLockedButton[1].SetActive(true);
			LockedButton[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level3") == 1)
		{
			UnLockedButton[2].SetActive(true);
			LockedButton[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level4") == 1)
		{
			UnLockedButton[3].SetActive(true);
			LockedButton[3].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level5") == 1)
		{
			UnLockedButton[4].SetActive(true);
			LockedButton[4].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level6") == 1)
		{
			UnLockedButton[5].SetActive(true);
			LockedButton[5].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level7") == 1)
		{
			UnLockedButton[6].SetActive(true);
			LockedButton[6].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level8") == 1)
		{
			UnLockedButton[7].SetActive(true);
			LockedButton[7].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level9") == 1)
		{
			UnLockedButton[8].SetActive(true);
			LockedButton[8].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level10") == 1)
		{
			UnLockedButton[9].SetActive(true);
			LockedButton[9].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level11") == 1)
		{
			UnLockedButton[10].SetActive(true);
			LockedButton[10].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Level12") == 1)
		{
			UnLockedButton[11].SetActive(true);
			LockedButton[11].SetActive(false);
		}
	}

	public void BtnController(string btnName)
	{
		// This is set for every button name, including "Back" and names that match no case.
		loadedLevelName = "GamePlay";
		switch (btnName)
		{
//加载第一关
			case "LevelSelection1":
				// The stored index is zero-based: "LevelSelection1" stores 0, and
				// "LevelSelection12" stores 11.
				PlayerPrefs.SetInt("SelectLevel", 0);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				// Each case repeats the same sequence: it shows the loading object, hides this
				// panel, and, when AndroidCall.Instance.KeyAd is non-zero, calls the static method
				// TableScreenAd on AndroidCall.s_jo.
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection2":
				PlayerPrefs.SetInt("SelectLevel", 1);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection3":
				PlayerPrefs.SetInt("SelectLevel", 2);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection4":
				PlayerPrefs.SetInt("SelectLevel", 3);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection5":
				PlayerPrefs.SetInt("SelectLevel", 4);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection6":
				PlayerPrefs.SetInt("SelectLevel", 5);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection7":
				PlayerPrefs.SetInt("SelectLevel", 6);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection8":
				PlayerPrefs.SetInt("SelectLevel", 7);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection9":
				PlayerPrefs.SetInt("SelectLevel", 8);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection10":
				PlayerPrefs.SetInt("SelectLevel", 9);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection11":
				PlayerPrefs.SetInt("SelectLevel", 10);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			case "LevelSelection12":
				PlayerPrefs.SetInt("SelectLevel", 11);
				loading.SetActive(true);
				this.gameObject.SetActive (false);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
			// This case does not touch "SelectLevel", so the log below reports whatever level was
			// stored last.
			case "Back":		//返回
				Menu.SetActive(true);
				this.gameObject.SetActive (false);
				// The camera is found by name, so the scene needs an object named exactly
				// "MainCamera". This is the same pose that MainMenu_Script sets for "Play".
				GameObject.Find ("MainCamera").transform.position = new Vector3 (3.7f, 18.0f, 51.6f);
				GameObject.Find ("MainCamera").transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
				if (AndroidCall.Instance.KeyAd != 0) {
					AndroidCall.s_jo.CallStatic("TableScreenAd","0");
					Debug.Log ("======广告");
				}
				break;
		}
		// Converts back to one-based. For example, SelectLevel 2 builds the key "Level3" and logs
		// "Unlocked Level3=" followed by its saved value.
		Debug.Log("Unlocked Level" + (PlayerPrefs.GetInt("SelectLevel") + 1) + "=" + PlayerPrefs.GetInt("Level" + (PlayerPrefs.GetInt("SelectLevel") + 1)));
	}

	public void Back()
	{
		// Loads the scene named "Menu" by name, so that scene must be included in the build.
		Application.LoadLevel("Menu");
	}

	void Level_Locked_UnLocked()
	{
		// Writes 1 to "Level2" up to "LevelN", where N is UnLockedButton.Length. With 12 buttons
		// that is Level2 to Level12, and LevelHandler then shows every button.
		for (int i = 2; i <= UnLockedButton.Length; i++)
		{
			PlayerPrefs.SetInt("Level" + i, 1);
		}
	}
}
