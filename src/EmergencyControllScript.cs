/*
 * Shows the siren and reload countdowns as image fills, and shows the emergency bar only while the
 * player's EmergencyScript is in emergency. S_Time and R_Time are static and are counted down by
 * EmergencyScript. Start seeds them with a full siren and an empty reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmergencyControllScript : MonoBehaviour
{
    [SerializeField] Image ReloadTimer;
    [SerializeField] Image EmergencyTime;
    EmergencyScript Emergency;
    [SerializeField] GameObject EmergencyBar;
    public static float S_Time;
    public static float R_Time;
    [Header("Siren and Reload Time")]
    public int ReloadTime;
    public int SirenTime;
    // Start is called before the first frame update
    void Start()
    {
        Emergency = GameObject.FindGameObjectWithTag("Player").GetComponent<EmergencyScript>();
        S_Time = SirenTime;
        R_Time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: R_Time 3 out of a ReloadTime of 6 gives a half-filled reload bar.
        ReloadTimer.fillAmount = R_Time / ReloadTime;
        EmergencyTime.fillAmount = S_Time / SirenTime;

        if (Emergency.Emergency)
        {
            EmergencyBar.SetActive(true);
        }
        else
        {
            EmergencyBar.SetActive(false);
        }
    }
}
