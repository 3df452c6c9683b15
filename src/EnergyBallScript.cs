/*
 * A fired energy ball that destroys whatever enters its trigger. Car-tagged objects go through
 * CarsScript.DestroyCar, which does its own scoring. Anything else is destroyed here with a crash
 * sound, an explosion and EnergyBallsScore points. The ball's audio follows the global mute flag,
 * and the ball removes itself two seconds after leaving the view.
 */
using UnityEngine;

public class EnergyBallScript : MonoBehaviour
{
    AudioSource Source;
    EffectManagerScript Effects;
    private void Start()
    {
        Source = GetComponent<AudioSource>();
        Effects = GameObject.Find("EffectManager").GetComponent<EffectManagerScript>();
    }
    private void OnBecameInvisible()
    {
        Invoke("DestroyObject", 2);
    }
    private void Update()
    {
        Source.mute = SoundOnOffScript.Mute;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Car")
        {
            // This assumes every Car-tagged object has a CarsScript.
            collision.gameObject.GetComponent<CarsScript>().DestroyCar();
        }
        else
        {
            Destroy(collision.gameObject);
            Source.PlayOneShot(Effects.CarCrash);
            Instantiate(Effects.Explosion, collision.transform.position, transform.rotation);
            GameManagerScript.Score += PointManagerScript.EnergyBallsScore;
        }
    }
    void DestroyObject()
    {
        Destroy(gameObject);
    }
}
