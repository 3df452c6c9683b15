/*
 * Keeps the shield on the player and matches its box collider to the player's on each physics
 * step. Any object that enters the trigger is destroyed with an explosion and a crash sound, and
 * adds EnergyShield points. EnergyManagerScript removes the shield when its time runs out.
 */
using UnityEngine;

public class EnergyShieldScript : MonoBehaviour
{
    EffectManagerScript Effects;
    AudioSource Source;
    BoxCollider2D Collider;
    GameObject Player;
    void Start()
    {
        Effects = GameObject.Find("EffectManager").GetComponent<EffectManagerScript>();
        Player = GameObject.FindGameObjectWithTag("Player");
        Collider = GetComponent<BoxCollider2D>();
        Source = GetComponent<AudioSource>();
    }
    void FixedUpdate()
    {
        transform.position = Player.transform.position;
        Collider.offset = Player.GetComponent<BoxCollider2D>().offset;
        Collider.size = Player.GetComponent<BoxCollider2D>().size;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // There is no tag check, so every collider that enters is destroyed.
        Destroy(collision.gameObject);
        Instantiate(Effects.Explosion, collision.transform.position, transform.rotation);
        Source.PlayOneShot(Effects.CarCrash);
        GameManagerScript.Score += PointManagerScript.EnergyShield;
    }
}
