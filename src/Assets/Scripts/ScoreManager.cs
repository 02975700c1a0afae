/*
 * Holds the running score and shows it in a TextMeshPro label.
 */
using UnityEngine;
using TMPro;

public class ScoreManager : MonoBehaviour
{
    public int score = 0;
    public TextMeshProUGUI scoreText;


    void Start()
    {
       
        // Shows the starting value before any points arrive.
        scoreText.text = "Score: " + score.ToString();
    }

    public void ScorePlus(int points)
    {
        // Point1 and Point5 add to this field, and GameManager reads it.
        score += points;
        scoreText.text = "Score: " + score.ToString();
    }
}
