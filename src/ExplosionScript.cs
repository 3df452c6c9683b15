/*
 * Removes the explosion effect once no camera renders it.
 */
using UnityEngine;

public class ExplosionScript : MonoBehaviour
{
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
