/*
 * An energy pickup that adds PointManagerScript.Energy to the shared energy count when a
 * Player-tagged object enters its trigger, then removes itself. Otherwise it is removed once it
 * has been seen and leaves the view.
 */
using UnityEngine;

public class EnergyScript : MonoBehaviour
{
    EnergyManagerScript Energy;
    bool InScreen;
    private void Start()
    {
        Energy = GameObject.Find("EnergyManager").GetComponent<EnergyManagerScript>();
    }
    void OnBecameVisible()
    {
        InScreen = true;
    }
    void OnBecameInvisible()
    {
        if (InScreen)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            EnergyManagerScript.Energy += PointManagerScript.Energy;
            Destroy(gameObject);
        }
    }
}
