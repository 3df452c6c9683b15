/*
 * Turns on-screen button presses into steering flags on the player's PlayerController and sounds
 * the siren on the emergency cars. Start must run first, since it finds the player by tag and the
 * manager, effects and canvas objects by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
    private PlayerController Controll;
    [SerializeField] GameObject EmergencyButton;

    private EmergencyScript Emergency;
    private GameManagerScript GameManager;
    private EffectManagerScript Effects;
    private EmergencyControllScript EmergencyControll;

    void Start()
    {
        Controll = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        GameManager = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        Effects = GameObject.Find("EffectManager").GetComponent<EffectManagerScript>();
        EmergencyControll = GameObject.Find("Canvas").GetComponent<EmergencyControllScript>();

        // Only cars 9 and 10 show the siren button and fetch EmergencyScript; with other cars
        // Emergency stays null.
        if (LevelManagerScript.SelectNumber == 10 || LevelManagerScript.SelectNumber == 9)
        {
            EmergencyButton.SetActive(true);
            Emergency = GameObject.FindGameObjectWithTag("Player").GetComponent<EmergencyScript>();
        }
        else
        {
            EmergencyButton.SetActive(false);
        }
    }

    public void LeftButtonDown()
    {
        if(!GameManagerScript.IsGameOver)
        {
             // Presses are ignored once the game is over, but the Up handlers still clear the
             // flags, so a button held at that moment is released.
             Controll.LeftDown = 1;
        }
       
    }

    public void LeftButtonUp()
    {
        Controll.LeftDown = 0;
    }

    public void RightButtonDown()
    {
        if (!GameManagerScript.IsGameOver)
        {
            Controll.RightDown = 1;
        }
    }

    public void RightButtonUp()
    {
        Controll.RightDown = 0;
    }

    public void EmergencyButtonClick()
    {
        // Emergency is set only for cars 9 and 10, the only cars whose siren button is shown. The
        // siren starts only when it is off and EmergencyControllScript.R_Time has reached zero or
        // below.
        if(!Emergency.Emergency && EmergencyControllScript.R_Time <= 0)
        {
            Emergency.Emergency = true;
            GameManager.SoundEffects(Effects.Siren);
        }
    }
}
