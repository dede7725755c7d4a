using UnityEngine;

/// <summary>
/// The shop's success popup; PlayerSelection_Script sets BIKECost to the price of the dog bought.
/// </summary>
public class buyPopUP : MonoBehaviour
{
	public static int BIKECost;
}
