/*
 * Keeps the saved best score and music setting, shows the game-over panel, and restarts the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Loaded from PlayerPrefs in Start and saved again only when beaten.
    /// </summary>
    int highScore;
    public AudioSource music;
    bool musicPlaying = true;
    public GameObject panel;
    public Text scoreText;
    public Text highScoreText;
    ScoreManager scoreManager;

    void Start()
    {
        highScore = PlayerPrefs.GetInt("HighScore", 0);
        // A saved value of 1 means music on; with no saved value it defaults to on.
        musicPlaying = PlayerPrefs.GetInt("Music", 1) == 1;
        panel.SetActive(false);
        // ShowGameOver reads this reference, so it depends on Start having run first.
        scoreManager = FindObjectOfType<ScoreManager>();
        if (musicPlaying)
            music.Play();
    }

    public void ShowGameOver()
    {
        panel.SetActive(true);

        if (scoreManager.score > highScore)
        {
            highScore = scoreManager.score;
            PlayerPrefs.SetInt("HighScore", highScore);
        }

        scoreText.text = "Your Score: " + scoreManager.score.ToString();
        highScoreText.text = "Best Score: " + highScore.ToString();
    }

    public void RestartGame()
    {
        // Resets the freeze set by the game-over triggers; otherwise the reloaded scene would stay
        // paused.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    /// <summary>
    /// Toggles the music and saves the new state, so the next Start honours it.
    /// </summary>
    public void Stop()
    {
        musicPlaying = !musicPlaying;

        if (musicPlaying)
            music.Play();
        else
            music.Stop();

        PlayerPrefs.SetInt("Music", musicPlaying ? 1 : 0);
    }

}
