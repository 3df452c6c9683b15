/*
 * Moves a traffic car along x on each physics step, shows its health as an image fill, and deletes
 * it once it has been on screen and then leaves. When the selected car is index 9 or 10 and the
 * player's EmergencyScript reports an emergency, cars also move apart vertically. TakeDamage
 * lowers HP from 1, and reaching zero calls DestroyCar, which scores, adds energy and plays
 * effects.
 */
using UnityEngine;
using UnityEngine.UI;


public class CarsScript : MonoBehaviour
{
    public float Speed = 15f;
    public GameObject HpBarImage;
    public Image HpBar;
    public GameObject Coin;
    private bool InScreen;
    private GameManagerScript GameManagerControll;
    private EffectManagerScript Effects;
    private EnergyManagerScript Energy;
    private int SpeedLR = 5;
    /// <summary>
    /// Health is a fraction that starts at 1, so it maps straight onto the bar's fillAmount.
    /// </summary>
    float HP = 1;
    void Start()
    {
        GameManagerControll = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        Effects = GameObject.Find("EffectManager").GetComponent<EffectManagerScript>();
        Energy = GameObject.Find("EnergyManager").GetComponent<EnergyManagerScript>();
    }
    private void FixedUpdate()
    {
        HpBar.fillAmount = HP;
        if (LevelManagerScript.SelectNumber == 10 || LevelManagerScript.SelectNumber == 9)
        {
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<EmergencyScript>().Emergency)
            {

                // Cars at or above y = -8.92 move up until -1.74, and cars below it move down
                // until -16.21. A car that has reached its limit makes no Translate call, so it
                // stands still while the emergency lasts.
                if (transform.position.y >= -8.92f)
                {
                    if (transform.position.y < -1.74f)
                        transform.Translate(Speed * Time.deltaTime, SpeedLR * Time.deltaTime, 0);
                }

                if (transform.position.y < -8.92f)
                {
                    if (transform.position.y > -16.21f)
                        transform.Translate(Speed * Time.deltaTime, -SpeedLR * Time.deltaTime, 0);
                }
            }
            else
            {
                transform.Translate(Speed * Time.deltaTime, 0, 0);
            }
        }
        else
        {
            transform.Translate(Speed * Time.deltaTime, 0, 0);
        }
    }
    void OnBecameVisible()
    {
        InScreen = true;
    }
    void OnBecameInvisible()
    {
        // InScreen stops a car that spawns out of view from being destroyed before it ever
        // appears.
        if (InScreen)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Adds PointManagerScript.Missile to the score and one unit of energy. Unity defers Destroy to
    /// the end of the frame, so transform is still readable for the explosion.
    /// </summary>
    public void DestroyCar()
    {
        Destroy(gameObject);
        GameManagerControll.SoundEffects(Effects.CarDestroy);
        Instantiate(Effects.Explosion, transform.position, transform.rotation);
        GameManagerScript.Score += PointManagerScript.Missile;
        EnergyManagerScript.Energy++;
    }
    public void TakeDamage(float Damage)
    {
        // Example: two hits of 0.4 leave HP at 0.2, and a third hit takes it to -0.2 and destroys
        // the car.
        HP -= Damage;
        if (HP <= 0)
        {
            DestroyCar();
        }
    }
}
