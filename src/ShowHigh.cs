/*
 * Shows the saved high score and the last run's score, with each defaulting to 0 when nothing is
 * stored.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class ShowHigh : MonoBehaviour
{
    public TextMeshProUGUI highScoreText;
    public TextMeshProUGUI lastScore;

    void Start()
    {
        highScoreText.text = PlayerPrefs.GetInt("highScoreSav", 0).ToString();
        lastScore.text = PlayerPrefs.GetInt("scoreSav", 0).ToString();
    }
    void Update()
    {
        
    }
}
