/*
 * Picks a random time limit at scene start, then each frame shows whole seconds since level load
 * and, at the limit, shows MissionOver and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
	int TimeCount;
	public Text ShowTimeText;
	int timeover;
	public GameObject MissionOver;
	 
	// Use this for initialization
	void Start ()
	{
		// Resets the time scale, because Update sets it to zero once the limit is reached.
		Time.timeScale = 1.0f;
		int ran = Random.Range(0, 5);

		if (ran == 1)
		{
			timeover = 60;
		}
		else if (ran == 2)
		{
			timeover = 68;
		}
		else if (ran == 3)
		{
			timeover = 75;
		}
		else if (ran == 4)
		{
			timeover = 80;
		}
		else if (ran == 5)
		{
			timeover = 90;
		}
		else
		{
			timeover = 90;
		}

		Debug.Log("ran=" + ran);
	}
	 
	// Update is called once per frame
	void Update ()
	{
		// The cast truncates, so 59.9 seconds shows as 59.
		TimeCount = (int)Time.timeSinceLevelLoad;
		ShowTimeText.text=TimeCount+"";
		if (TimeCount >= timeover)
		{
			Debug.Log("asndsad");
			MissionOver.SetActive(true);
			Time.timeScale=0;
		}
	}
}
