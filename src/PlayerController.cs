/*
 * Moves the player forward at 20 units per second, and up or down at 10 while LeftDown or
 * RightDown equals 1, until the game is over. Each Car hit costs CarDamage and destroys that car.
 * A hit that would take CarHp to zero or below, or any touch with a Limit, Trap or Truck, calls
 * PlayerCrash instead, which plays the explosion and sound and reports the game over.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public int LeftDown;
    public int RightDown;
    private int Speed;

    GameManagerScript GameManagerControll;
    EffectManagerScript Effects;
    
    public float CarHp=1;
    private float CarDamage;

    // Start is called before the first frame update
    void Start()
    {
        Speed = 20;
        
        GameManagerControll = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        Effects = GameObject.Find("EffectManager").GetComponent<EffectManagerScript>();

        // A higher health stat gives less damage per car hit, and health 10 gives none.
        CarDamage =((10-CarSpecsScript.c_Health)/10);
    }

    void FixedUpdate()
    {
        Movement();
    }

    void Movement()
    {
        if (!GameManagerScript.IsGameOver)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so speed is in units per
            // second.
            transform.Translate(Speed * Time.deltaTime, 0, 0);
            
            if(LeftDown == 1)
            {
                
                transform.Translate(0, 10 * Time.deltaTime, 0);
            }
            if(RightDown == 1)
            {
                
                transform.Translate(0, -10 * Time.deltaTime, 0);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Car")
        {
            // For example, with CarDamage 0.3, CarHp goes 1 to 0.7, 0.4 and 0.1, and the fourth
            // hit crashes.
            if(CarHp - CarDamage > 0)
            {
                CarHp -= CarDamage;
                Instantiate(Effects.Explosion, collision.transform.position, transform.rotation);
                GameManagerControll.SoundEffects(Effects.CarCrash);
                Destroy(collision.gameObject);
            }
            else
            {
                CarHp = 0;
                collision.gameObject.GetComponent<CarsScript>().Speed = 0;
                PlayerCrash();
            }
        }

        if (collision.gameObject.tag == "Limit")
        {
            PlayerCrash();
            CarHp = 0;
        }
        
        if (collision.gameObject.tag == "Trap")
        {
            CarHp = 0;
            PlayerCrash();
        }
        if (collision.gameObject.tag == "Truck")
        {
             PlayerCrash();
            CarHp = 0;
        }
    }

    void PlayerCrash()
    {
        Instantiate(Effects.Explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
        GameManagerControll.SoundEffects(Effects.CarCrash);

        // The explosion and sound play on every crash, but CarCrashed runs only while the game is
        // not yet over.
        if (!GameManagerScript.IsGameOver)
        {
            GameManagerControll.CarCrashed();

            
        }
    }
}
