/*
 * Drives the game-over panel and scene changes. Update copies the running score and energy from
 * static fields each frame. GameOver combines them as score plus ten times energy, saves the total
 * when it beats the stored high score, and fills the three result texts. PlayAgain and MainMenu
 * clear the static score, energy and game-over flag and load scene 1 or scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class MenuControllScript : MonoBehaviour
{
    [SerializeField]
    GameObject GameOverPanel;
    [SerializeField]
    GameObject HighScoreText;
    [SerializeField]
    private TextMeshProUGUI ScoreText;
    [SerializeField]
    private TextMeshProUGUI EnergyText;
    [SerializeField]
    private TextMeshProUGUI FinalScoreText;

    private int HighScore;
    private int Score;
    private int EnergyScore;
    private int FinalScore;
    private void Start()
    {
        HighScore = PlayerPrefs.GetInt("HighScore");

    }
    private void Update()
    {

        Score = System.Convert.ToInt32(GameManagerScript.Score);

        EnergyScore = EnergyManagerScript.Energy;
    }

    public void GameOver()
    {
        GameOverPanel.SetActive(true);

        // For example, a score of 120 with 5 energy gives 120 + 50 = 170.
        FinalScore = Score + EnergyScore*10;

        if(HighScore< FinalScore)
        {
            PlayerPrefs.SetInt("HighScore", FinalScore);
            // Re-reading the value means a later GameOver in the same scene compares against the
            // new record.
            HighScore = PlayerPrefs.GetInt("HighScore");
            HighScoreText.SetActive(true);
        }
        else
        {
            HighScoreText.SetActive(false);
        }

        ScoreText.text = "Score : " + Score.ToString();
        EnergyText.text = "Energy Score x 10 : " + (EnergyScore *10).ToString();
        FinalScoreText.text = "Final Score : " + FinalScore.ToString();

    }

    public void Continue()
    {
        GameOverPanel.SetActive(false);
    }

    public void PlayAgain()
    {
        GameManagerScript.Score = 0;
        GameManagerScript.IsGameOver = false;
        EnergyManagerScript.Energy = 0;
        SceneManager.LoadScene(1);
    }

    public void MainMenu()
    {
        // LoadScene finishes on a later frame, so the resets below still run before the new scene
        // starts.
        SceneManager.LoadScene(0);
        EnergyManagerScript.Energy = 0;
        GameManagerScript.Score = 0;
        GameManagerScript.IsGameOver = false;
    }
}
