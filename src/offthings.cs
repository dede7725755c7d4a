/*
 * Hides the radar and joystick objects whenever this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class offthings : MonoBehaviour
{
    public GameObject joystick , radar;
    void OnEnable()
    {
        radar.SetActive(false);
        joystick.SetActive(false);
    }
    void Update()
    {
        
    }
}
