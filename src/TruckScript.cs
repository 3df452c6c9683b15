/*
 * Drives a truck forward at 30 units per second and copies the global mute flag onto its audio
 * each physics step. It destroys itself after it has been on screen and then left it. Cars and
 * traps it hits are destroyed with an explosion and a crash sound, and touching the player stops
 * it.
 */
using UnityEngine;

public class TruckScript : MonoBehaviour
{
    /// <summary>
    /// Public because the warning lane reads it to tell a truck still off screen from one already
    /// seen.
    /// </summary>
    public bool InScreen;

    EffectManagerScript Effects;
    AudioSource TruckSource;
    int Speed;

    private void Start()
    {
        TruckSource = GetComponent<AudioSource>();
        Effects = GameObject.Find("EffectManager").GetComponent<EffectManagerScript>();
        Speed = 30;
    }
    private void FixedUpdate()
    {
        transform.Translate(Speed * Time.deltaTime, 0, 0);
        TruckSource.mute = SoundOnOffScript.Mute;
    }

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
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Car" || collision.gameObject.tag == "Trap")
        {
            GameObject.Destroy(collision.gameObject);
            // Destroy takes effect at the end of the frame, so the hit object's position can still
            // be read here.
            Instantiate(Effects.Explosion, collision.transform.position, transform.rotation);
            TruckSource.PlayOneShot(Effects.CarCrash);
        }
        if (collision.gameObject.tag == "Player")
        {
            Speed = 0;
        }
    }
}
