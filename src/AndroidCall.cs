using UnityEngine;

/// <summary>
/// Asks the Android side for ads. Sits on its own object in the scene, where KeyAd is set: nonzero
/// asks an interstitial on each screen change.
/// </summary>
public class AndroidCall : MonoBehaviour
{
	public static AndroidCall Instance;
	public static AndroidJavaClass s_jo;
	public int KeyAd;

	void Awake ()
	{
		Instance = this;
		s_jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
	}
}
