/*
 * Runs a car-selection screen. Each frame it fills two bar images from the static car stats, hides
 * one entry of Cars and shows the selected one, and shows the last score only when it beats the
 * stored high score. NextCar and PreviousCar move a static index that wraps between 0 and 10, and
 * record the car just left in DeactiveNumber so that Update hides it. SelectCar loads scene 2 only
 * when the current score does not exceed the stored high score.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class LevelManagerScript : MonoBehaviour
{
    [SerializeField]
    private Image ShieldPowerFill;
    [SerializeField]
    private Image GunPowerFill;

    /// <summary>
    /// Static, so the chosen index is kept across scene loads. It ranges from 0 to 10, so Cars
    /// needs at least 11 entries.
    /// </summary>
    public static int SelectNumber =0;
    [SerializeField]
    private GameObject[] Cars;
    /// <summary>
    /// Starts at 1, so the first Update hides Cars[1] and shows Cars[0].
    /// </summary>
    private int DeactiveNumber = 1;
    [SerializeField]
    private TextMeshProUGUI ScoreText;
    private int HighScore;
    [SerializeField]
    private TextMeshProUGUI CarScore;
   

    private void Start()
    {
        HighScore = PlayerPrefs.GetInt("HighScore");
        ScoreText.text = "High Score : " + PlayerPrefs.GetInt("HighScore");
    }
    private void Update()    
    {
        ShieldPowerFill.fillAmount = (CarSpecsScript.c_Health) / 10;
        GunPowerFill.fillAmount = (CarSpecsScript.c_GunPower) / 10;

        // Hiding comes before showing, so if both indices match the selected car still ends up
        // active.
        Cars[DeactiveNumber].SetActive(false);
        Cars[SelectNumber].SetActive(true);

        if (HighScore < CarSpecsScript.Score)
        {
            CarScore.text = "High Score : " + CarSpecsScript.Score.ToString();
        }
        else
        {
            CarScore.text = string.Empty;
        }
    }
    public void NextCar()
    {
        // For example, index 3 becomes 4 and car 3 is hidden; at 10 it wraps to 0 and car 10 is
        // hidden.
        if (SelectNumber != 10)
        {
            SelectNumber++;
            DeactiveNumber = SelectNumber - 1;
        }
        else
        {
            DeactiveNumber = SelectNumber;
            SelectNumber = 0;
        }
    }

    public void PreviousCar()
    {
        if (SelectNumber != 0)
        {
            SelectNumber--;
            DeactiveNumber = SelectNumber + 1;
        }
        else
        {
            DeactiveNumber = SelectNumber;
            SelectNumber = 10;
        }
    }
    public void SelectCar()
    {
        // Blocked whenever the score is above the stored record.
        if (CarSpecsScript.Score <= HighScore)
        {
            SceneManager.LoadScene(2);
        }
    }
}
