/*
 * Runs a round. Start spawns the selected car and gathers references. Then a three-second
 * countdown keeps the controls hidden before scoring and spawning begin. FixedUpdate displays
 * score and countdown, follows the mute flag, adds PointsPerSecond to the score and ticks the
 * countdown. CarCrashed ends the run by showing the game-over menu, stopping spawns, counting the
 * crash and possibly showing an interstitial. The emergency UI is enabled only for cars 9 and 10.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class GameManagerScript : MonoBehaviour
{
    MenuControllScript MenuScript;
    EmergencyControllScript e_controll;
    GameAdsScript AdsScript;
    [SerializeField] TextMeshProUGUI TimerText;
    [SerializeField] TextMeshProUGUI ScoreText;
    AudioSource GameEffects;
    /// <summary>
    /// Score is static, so a scene reload does not reset it, and other scripts add pickup and kill
    /// points to it directly.
    /// </summary>
    public static float Score = 0;
    public bool TimerBool;
    bool ScoreBool;
    public static int crashNumber;
    public static bool IsGameOver;
    [SerializeField] Transform Spawn;
    [SerializeField] GameObject[] Cars;
    [SerializeField] GameObject Controller;
    CreaterManagerScript Creater;
    float Timer = 3f;
    void Start()
    {
        e_controll = GameObject.Find("Canvas").GetComponent<EmergencyControllScript>();
        EmergencyControll();
        GameEffects = GetComponent<AudioSource>();
       MenuScript = GameObject.Find("MenuControll").GetComponent<MenuControllScript>();
        // SelectNumber indexes Cars directly, so the order of the array must match the selection
        // indices.
        Instantiate(Cars[LevelManagerScript.SelectNumber],Spawn.position,Quaternion.identity);
        TimerBool = true;
        AdsScript = GetComponent<GameAdsScript>();
        Creater = GameObject.Find("CreaterManager").GetComponent<CreaterManagerScript>();
    }
    void FixedUpdate()
    {
        ScoreText.text = Convert.ToInt32(Score).ToString();
        TimerText.text = Convert.ToInt32(Timer).ToString();
        GameEffects.mute = SoundOnOffScript.Mute;
       ScoreFunction();
        TimerFunc();
    }
    void ScoreFunction()
    {
        if (ScoreBool && !IsGameOver)
        {
            // Example: a PointsPerSecond of 10 at a 0.02 s step adds 0.2 per step. The display
            // rounds to the nearest whole number with Convert.ToInt32.
            Score += PointManagerScript.PointsPerSecond * Time.deltaTime;
        }
    }
    public void CarCrashed()
    {
        MenuScript.GameOver();
        ScoreBool = false;
        IsGameOver = true;
        Creater.StopCreate();
        // The count is incremented before ShowIntAd, which shows an interstitial only on even
        // counts.
        crashNumber++;
        AdsScript.ShowIntAd();
    }
    void TimerFunc()
    {
        if (TimerBool)
        {
            TimerText.enabled = true;
            // While the countdown runs, scoring and controls stay off. At zero both turn on,
            // spawning begins, and Timer resets to 3 for the next countdown.
            Timer -= 1 * Time.deltaTime;
            ScoreBool = false;
            Controller.SetActive(false);
            if (Timer <= 0)
            {
                ScoreBool = true;
               TimerBool = false;
               TimerText.enabled = false;
                Creater.StartCreate();
                Timer = 3;
                Controller.SetActive(true);
            }
        }
    }
    public void SoundEffects(AudioClip SoundEffect)
    {
        GameEffects.PlayOneShot(SoundEffect);
    }

    void EmergencyControll()
    {
        if (LevelManagerScript.SelectNumber != 10 && LevelManagerScript.SelectNumber != 9)
        {
            e_controll.enabled = false;
        }
        else if (LevelManagerScript.SelectNumber == 10 || LevelManagerScript.SelectNumber == 9)
        {
            e_controll.enabled = true;
        }
    }
}
