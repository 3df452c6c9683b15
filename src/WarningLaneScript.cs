/*
 * Shows its first child as a warning while a truck that has not yet been on screen overlaps this
 * trigger. It hides the warning once the truck has been seen.
 */
using UnityEngine;

public class WarningLaneScript : MonoBehaviour
{
    GameObject WarningObject;
    void Start()
    {
        // The lane needs at least one child, and child 0 is the warning.
        WarningObject = gameObject.transform.GetChild(0).gameObject;
    }

    // Update is called once per frame 
    void Update()
    {
        
    }
    private void OnTriggerStay2D(Collider2D Collider)
    {
        if(Collider.gameObject.tag == "Truck")
        {
            if (Collider.gameObject.GetComponent<TruckScript>().InScreen == false)
            {
                    WarningObject.SetActive(true);
                }
                else
                {
                     WarningObject.SetActive(false);
                 }
        }
        
    }
}
