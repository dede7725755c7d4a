/*
 * Runs the character-selection panel. The static BIKEIndex picks one of the BIKEMeshObjs, and Next
 * and Previous cycle through them with wrap-around. Update keeps exactly the selected mesh visible
 * while the panel is active and hides all of them otherwise. Buy checks "TotalCoins" against the
 * price for the current index and opens a success or failure popup. Play opens level selection,
 * and Back returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerSelection_Script : MonoBehaviour
{
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject dogSelection;
	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;
	public GameObject levelSelection;
	public GameObject MyCamera;

	public string animation_name;
	// Use this for initialization

	void Start ()
	{
		// Resets the time scale to 1 so the panel runs at normal speed even if it was left paused.
		Time.timeScale = 1;
	}

	void OnEnable ()
	{
		MyCamera.SetActive (true);
		// Points dogSelection at this object, so the activeSelf check in Update and the SetActive
		// calls in purchaseBIKEs and buyBack act on this panel itself.
		dogSelection = this.gameObject;
		// When index 0 is selected, the method returns before playButton is touched; Update still
		// shows mesh 0 on the next frame.
		if (BIKEIndex == 0) 
		{
			return;
		}
		playButton.SetActive(true);
		
		if (BIKEIndex == 0) 
		{
			BIKEMeshObjs [0].SetActive (true);
			BIKEMeshObjs [1].SetActive (false);
			BIKEMeshObjs [2].SetActive (false);
		} 
		else if (BIKEIndex == 1)
		{
			BIKEMeshObjs [0].SetActive (false);
			BIKEMeshObjs [1].SetActive (true);
			BIKEMeshObjs [2].SetActive (false);
		}
		else if (BIKEIndex == 2) 
		{
			BIKEMeshObjs [0].SetActive (false);
			BIKEMeshObjs [1].SetActive (false);
			BIKEMeshObjs [2].SetActive (true);
		}
		
	}


	public GameObject loading;
	public GameObject mainmenu;
	public GameObject camera1;

	// Update is called once per frame
	void Update ()
	{
		// Refreshed every frame from PlayerPrefs, so any change to "TotalCoins" appears
		// immediately, followed by "$".
		totalScore.text =  PlayerPrefs.GetInt ("TotalCoins") + "$";

		if (Input.GetKeyUp (KeyCode.Escape))
		{
			LevelSelection_Script.loadedLevelName = "Menu";
			loading.SetActive(true);
		}
		Debug.Log ( dogSelection.activeSelf);
		// BIKEMeshObjs needs at least three elements, because indices 0 to 2 are addressed
		// directly here.
		if(  dogSelection.activeSelf)
		{
			if (BIKEIndex == 0) 
			{
				BIKEMeshObjs [0].SetActive (true);
				BIKEMeshObjs [1].SetActive (false);
				BIKEMeshObjs [2].SetActive (false);
			} 
			else if (BIKEIndex == 1)
			{
				BIKEMeshObjs [0].SetActive (false);
				BIKEMeshObjs [1].SetActive (true);
				BIKEMeshObjs [2].SetActive (false);
			}
			else if (BIKEIndex == 2) 
			{
				BIKEMeshObjs [0].SetActive (false);
				BIKEMeshObjs [1].SetActive (false);
				BIKEMeshObjs [2].SetActive (true);
			}
			
		}
		else
		{
			BIKEMeshObjs [0].SetActive (false);
			BIKEMeshObjs [1].SetActive (false);
			BIKEMeshObjs [2].SetActive (false);
			
		}
	}

	public void BtnController(string btnName)
	{	

		switch(btnName)
		{
		case "Next":
			// Next and Previous only activate the new mesh; the previously shown mesh is hidden by
			// the visibility check in Update on the following frame.
			showNextBIKE();
			break;
			
		case "Previous":
			showPreviousBIKE();
			break;
			
		case "Play":
			this.levelSelection.SetActive(true);
			this.gameObject.SetActive (false);
			if (AndroidCall.Instance.KeyAd != 0) {
				AndroidCall.s_jo.CallStatic("TableScreenAd","0");
				Debug.Log ("======广告");
			}
			break;
			
		case "Buy":
			
			purchaseBIKEs();
			if (AndroidCall.Instance.KeyAd != 0) {
				AndroidCall.s_jo.CallStatic("TableScreenAd","0");
				Debug.Log ("======广告");
			}
			break;
			
		case "buyBack":
			buyPopUpFailed.SetActive(false);
			// Re-activating this object triggers OnEnable again.
			dogSelection.SetActive(true);
			break;
			
			
		case "Back":
			
			// Deactivating first triggers OnDisable, which switches MyCamera on; the later
			// MyCamera.SetActive(false) then leaves it off.
			this.gameObject.SetActive(false);
			mainmenu.SetActive(true);
			camera1.SetActive(true);
			MyCamera.SetActive(false);
			loading.SetActive(true);
			break;
		}
	}

	void showNextBIKE ()
	{
		BIKEIndex ++;
		// Wraps past the end. With three meshes, index 2 becomes 3 and resets to 0.
		if (BIKEIndex > BIKEMeshObjs.Length - 1) {
			BIKEIndex = 0;
		}
		BIKEMeshObjs [BIKEIndex].SetActive (true);
		showBIKEINFO ();
	}
	
	void showPreviousBIKE ()
	{
		
		BIKEIndex --;
		// Wraps below zero. With three meshes, index 0 becomes -1 and resets to 2.
		if (BIKEIndex < 0) {
			BIKEIndex = BIKEMeshObjs.Length - 1;
		}
		BIKEMeshObjs [BIKEIndex].SetActive (true);
		showBIKEINFO ();
	}
	
	public Text BIKEPriceDisplayText;
	public Text headingText;
	public Text totalScore;

	public Text speed;

	void showBIKEINFO ()
	{
		// Indices above 2 match no case and leave the previous text unchanged.
		switch (BIKEIndex) {
		case 0:
			animation_name = "dog1";
			headingText.text = "罗根";
			speed.text = "匀速";
			BIKEPriceDisplayText.text = "Price  :       Free ";
			
			playButton.SetActive(true);
			break;
		case 1:
			animation_name = "dog2";
			headingText.text = "汤米";
			speed.text = "中速";
			BIKEPriceDisplayText.text = "Price  :       3000 ";
			
			playButton.SetActive(true);
			break;
		case 2:
			animation_name = "dog3";
			headingText.text = "麦克斯";
			speed.text = "快速";
			BIKEPriceDisplayText.text = "Price  :       5000 ";
			playButton.SetActive(true);
			break;
		}
	}
	
	
	private void purchaseBIKEs ()
	{
		Debug.Log("purchaseDog Index:"+BIKEIndex);
		// Index 0 matches no case and opens no popup. Case 3 is reached only if there are more
		// than three meshes. The coin balance is only compared here, not reduced.
		switch (BIKEIndex)
		{
		case 1:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 3000) {
				// The price is stored in buyPopUP.BIKECost before the success popup is activated.
				buyPopUP.BIKECost = 3000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			}
			else{
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 5000) {
				buyPopUP.BIKECost = 5000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			}
			else{
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;		
		case 3:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 10000) {
				buyPopUP.BIKECost = 10000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			}
			else{
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;		
			
		}
	}
	
	/// <summary>
	/// Hides all three meshes whenever the panel is turned off, so none remain visible behind other
	/// screens.
	/// </summary>
	void OnDisable()
	{
		
		MyCamera.SetActive (true);
		BIKEMeshObjs [0].SetActive (false);
		BIKEMeshObjs [1].SetActive (false);
		BIKEMeshObjs [2].SetActive (false);
	}

	[SerializeField]
	public	static int BIKEIndex = 0;
	public GameObject[] BIKEMeshObjs;
}
