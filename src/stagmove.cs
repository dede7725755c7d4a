/*
 * Moves this object back and forth between target1 and target2 at 2 units per second, facing
 * whichever target it is heading to.
 */
using UnityEngine;

public class stagmove : MonoBehaviour
{
    public GameObject target1;
    public GameObject target2;

    public bool t1;
    public bool t2;

    // Start is called before the first frame update
    void Start()
    {
        t1 = false;
        t2 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // With t2 false it heads to target1; arrival sets t2 true and t1 false, selecting target2,
        // and reaching that flips them back.
        if (!t2)
        {           
            transform.LookAt(target1.transform.position);
            transform.position = Vector3.MoveTowards(transform.position, target1.transform.position, 2 * Time.deltaTime);            
            // MoveTowards returns the target itself once within one step, so the distance becomes
            // exactly zero instead of overshooting.
            if ((transform.position - target1.transform.position).magnitude == 0)
            {                
                t1 = false;
                t2 = true;

            }
        }
        else if (!t1)
        {            
            transform.LookAt(target2.transform.position);
            transform.position = Vector3.MoveTowards(transform.position, target2.transform.position, 2 * Time.deltaTime);
            if ((transform.position - target2.transform.position).magnitude == 0)
            {
                t1 = true;
                t2 = false;
            }

        }
    }
}
