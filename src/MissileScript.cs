/*
 * Destroys the missile once no camera sees it. On hitting a Car it deals gun power divided by 10,
 * shows that car's HP bar and removes itself; a Trap only removes it.
 */
using UnityEngine;

public class MissileScript : MonoBehaviour
{
    private void OnBecameInvisible()
    {
        GameObject.Destroy(gameObject);

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Car")
        {
            collision.gameObject.GetComponent<CarsScript>().TakeDamage(CarSpecsScript.c_GunPower / 10);
            collision.gameObject.GetComponent<CarsScript>().HpBarImage.SetActive(true);

            GameObject.Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Trap")
        {
            GameObject.Destroy(gameObject);
        }
    }
}
