/*
 * Unless the game is over, fires a missile from the FirePosition-tagged object, turned -90 degrees
 * about z and pushed right with an impulse of 100.
 */
using UnityEngine;

public class FireButtonScript : MonoBehaviour
{
    public GameObject Missile;
    public void MissileFire()
    {
        if (!GameManagerScript.IsGameOver)
        {
            GameObject M = Instantiate(Missile, GameObject.FindGameObjectWithTag("FirePosition").transform.position, Quaternion.Euler(0, 0, -90));
            M.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 100, ForceMode2D.Impulse);
        }
    }
}
