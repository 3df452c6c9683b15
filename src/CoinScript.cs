/*
 * A coin pickup that adds PointManagerScript.Coin to the score when a Player-tagged object enters
 * its trigger. It deletes itself then, or once it has been seen and leaves the view.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    bool InScreen;
    void OnBecameVisible()
    {
        InScreen = true;
    }
    private void OnBecameInvisible()
    {
        if (InScreen)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            GameManagerScript.Score += PointManagerScript.Coin;
            Destroy(gameObject);
        }
    }
}
