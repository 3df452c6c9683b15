/*
 * PlayGame loads scene 1, and ResetScore clears every PlayerPrefs key. Update enables the reset
 * button only while a HighScore key exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuManagerScript : MonoBehaviour
{
    [SerializeField]
    private Button ResetScoreButton;
    public void PlayGame()
    {
        SceneManager.LoadScene(1);
    }

    public void ResetScore()
    {
        PlayerPrefs.DeleteAll();
    }
    private void Update()
    {
        if (PlayerPrefs.HasKey("HighScore"))
        {
            ResetScoreButton.interactable = true;
        }
        else
        {
            ResetScoreButton.interactable = false;
        }
    }
}
