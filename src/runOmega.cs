/*
 * Walks this character toward the dpoint object while the static isRun flag is set, turning
 * gradually toward it, then idles within 2 units.
 */
using UnityEngine;

public class runOmega : MonoBehaviour
{
    public GameObject dpoint; //目标点
    float distance;
    /// <summary>
    /// Static, so one flag is shared by every runOmega instance; Start clears it, so a run begins
    /// only when set afterwards.
    /// </summary>
    public static bool isRun; //是否移动
    public GameObject[] Children; //角色
    float speed = 5.0f;
    // Start is called before the first frame update
    void Start()
    {		
        isRun = false;	
    }
    // Update is called once per frame
    void Update()
    {
        if (isRun)
        {			
            transform.GetComponent<Animation>().Play("Run");
            Vector3 degree = dpoint.transform.position - transform.position;  //点击的点时角色的看向前方
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(degree), 3f * Time.deltaTime);                        
            // Moves along the current facing rather than straight at dpoint, so the path curves
            // while rotation catches up.
            transform.position = transform.position + transform.forward * speed * Time.deltaTime;
            distance = (transform.position - dpoint.transform.position).magnitude; //获取移动终点和当前位置的距离		
            if (distance < 2)
            {
                isRun = false;
                transform.GetComponent<Animation>().Play("Idled");
            }
        }
    }

}
