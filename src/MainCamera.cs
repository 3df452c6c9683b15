/*
 * Keeps the camera 5 units ahead of the object tagged Player along x, looking that object up each
 * frame.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    void Update()
    {
        transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x + 5f, transform.position.y, transform.position.z);
       
    }
}
