/*
 * Runs the player's siren cycle. While Emergency is true, the animator shows it and the shared
 * S_Time drains. When S_Time runs out, the emergency ends and the R_Time reload countdown starts,
 * and when that reaches zero both timers reset. Update checks reload, then siren, then game over
 * on each frame, and a game over cancels an active siren.
 */
using UnityEngine;

public class EmergencyScript : MonoBehaviour
{
    public bool Emergency = false;
    Animator Anim;
    bool TimeStart = false;
    EmergencyControllScript c_Emergency;
    void Start()
    {
        Anim = GetComponent<Animator>();
        c_Emergency = GameObject.Find("Canvas").GetComponent<EmergencyControllScript>();
    }
    private void Update()
    {
        StartReloadTime();
        EmergencyFunction();
        IsCarCrash();
    }
    void StartReloadTime()
    {
        // TimeStart marks the reload phase, so this branch runs only after a siren has run out.
        if (!Emergency && TimeStart)
        {
            Anim.SetBool("Emergency", false);
            EmergencyControllScript.R_Time -= 1 * Time.deltaTime;
            if (EmergencyControllScript.R_Time <= 0)
            {
                TimeOver();
            }
        }
    }

    void EmergencyFunction()
    {
        if (Emergency)
        {
            Anim.SetBool("Emergency", true);
            EmergencyControllScript.S_Time -= 1 * Time.deltaTime;
            if (EmergencyControllScript.S_Time <= 0)
            {
                // Example: a SirenTime of 5 drains over five seconds. Then R_Time is set to
                // ReloadTime, and the reload branch runs from the next frame.
                TimeStart = true;
                Emergency = false;
                EmergencyControllScript.R_Time = c_Emergency.ReloadTime;
            }
        }
    }

    void IsCarCrash()
    {
        // Ending the siren here leaves TimeStart and both timers as they are.
        if(GameManagerScript.IsGameOver && Emergency)
        {
            Anim.SetBool("Emergency", false);
            Emergency = false;
        }
    }

    void TimeOver()
    {
        Emergency = false;
        TimeStart = false;
        EmergencyControllScript.S_Time = c_Emergency.SirenTime;
        EmergencyControllScript.R_Time = 0;
    }
}
