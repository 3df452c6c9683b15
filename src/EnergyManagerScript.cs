/*
 * Keeps the static energy count and enables each power button only while energy covers its cost.
 * It spends energy when a button fires a ball, a power ball or a shield. Costs come from
 * PointManagerScript and are written onto the button labels in Awake. A shield lasts ShieldTimer
 * seconds, tracked by s_time, and the shield bar's active state marks whether a shield is up.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EnergyManagerScript : MonoBehaviour
{
    /// <summary>
    /// EnergyScript pickups and CarsScript.DestroyCar raise this count, and the three button
    /// handlers here lower it.
    /// </summary>
    public static int Energy;
    [Header("Energy Power Buttons")]
    public Button e_BallB;
    public Button e_PowerBallB;
    public Button e_ShieldB;
    GameObject Player;
    [Header("Energy Shiled Timing Bar")]
    [SerializeField] GameObject ShieldBar;
    [Header("Energy Powers")]
    [SerializeField] GameObject e_Ball;
    [SerializeField] GameObject e_PowerBall;
    [SerializeField]GameObject e_Shield;
    [Header("Energy Object Text")]
    [SerializeField] TextMeshProUGUI EnergyText;
    GameObject Shield;
    [Header("Shield Time")]
    [SerializeField] int ShieldTimer;
    float s_time;
    [Header("Energy Power Buttons Text")]
    [SerializeField] TextMeshProUGUI e_BallT;
    [SerializeField] TextMeshProUGUI e_PowerBallT;
    [SerializeField] TextMeshProUGUI e_ShieldT;
    private void Awake()
    {
        e_PowerBallT.text = PointManagerScript.EnergyPowerBall.ToString();
        e_BallT.text = PointManagerScript.EnergyBall.ToString();
        e_ShieldT.text = PointManagerScript.EnergyShieldPower.ToString();
    }
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").gameObject;
         s_time = ShieldTimer;
    }
    void FixedUpdate()
    {
        ButtonInteractable();
        EnergyText.text = Energy.ToString();
        ShieldTiming();
    }
    void ButtonInteractable()
    {
        // Example: with 5 energy and costs of 3, 6 and 8, only the ball button is enabled.
        if(Energy >= PointManagerScript.EnergyBall)
        {
            e_BallB.interactable = true;
        }
        else
        {
            e_BallB.interactable = false;
        }
        if (Energy >= PointManagerScript.EnergyPowerBall)
        {
            e_PowerBallB.interactable = true;
        }
        else
        {
            e_PowerBallB.interactable = false;
        }
        if (Energy >= PointManagerScript.EnergyShieldPower)
        {
            e_ShieldB.interactable = true;
        }
        else
        {
            e_ShieldB.interactable = false;
        }
    }
    /// <summary>
    /// The balance is not rechecked here, so this relies on ButtonInteractable having disabled the
    /// button when energy is short.
    /// </summary>
    public void BallButton()
    {
        Energy -= PointManagerScript.EnergyBall;
        // The ball spawns at the player's first child and is pushed right with an impulse of 50.
        // The power ball below gets 25.
        GameObject EnergyBall = Instantiate(e_Ball, Player.transform.GetChild(0).transform.position, transform.rotation);
        EnergyBall.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 50, ForceMode2D.Impulse);
    }
    public void PowerBallButton()
    {
        Energy -= PointManagerScript.EnergyPowerBall;
        GameObject EnergyBall = Instantiate(e_PowerBall, Player.transform.GetChild(0).transform.position, transform.rotation);
        EnergyBall.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 25, ForceMode2D.Impulse);
    }
    public void ShieldButton()
    {
        // An active bar means a shield is already up, so pressing the button again spends nothing.
        if(ShieldBar.activeSelf == false)
        {
            Energy -= PointManagerScript.EnergyShieldPower;
            ShieldBar.SetActive(true);
            Shield = Instantiate(e_Shield, Player.transform.position, transform.rotation);
        }
    }
    void ShieldTiming()
    {
        if (ShieldBar.activeSelf)
        {
            s_time -= 1 * Time.deltaTime;
            // Child 1 of the bar is the fill image. For example, a ShieldTimer of 10 with s_time
            // at 2.5 gives a quarter fill.
            ShieldBar.transform.GetChild(1).GetComponent<Image>().fillAmount = s_time / ShieldTimer;
            if (s_time <= 0)
            {
                Destroy(Shield);
                ShieldBar.SetActive(false);
                // s_time is reset here so that the next shield starts with the full time.
                s_time = ShieldTimer;
            }
        }
    }
}
