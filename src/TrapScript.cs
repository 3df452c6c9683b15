/*
 * Destroys the trap when it leaves view, but only after it has been seen once.
 */
using UnityEngine;

public class TrapScript : MonoBehaviour
{
    private bool InScreen;

    void OnBecameVisible()
    {
        InScreen = true;
    }
    private void OnBecameInvisible()
    {
        if (InScreen)
        {
            GameObject.Destroy(gameObject);
        }
    }
}
