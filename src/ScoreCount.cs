/*
 * Adds 0.1 to the score on each physics step while a mouse button is held, and 10 on each trigger
 * entered. It shows the score, saves it as the last score and raises the stored high score when
 * that is beaten. While the score is between 1000 and 1500, the inverter object sits lower.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class ScoreCount : MonoBehaviour
{
    public TextMeshProUGUI countText;
    public TextMeshProUGUI highScoreText;

    float count;

    public GameObject inverter;

    void Start()
    {
        count = 0;
        highScoreText.text = PlayerPrefs.GetInt("highScoreSav", 0).ToString();
    }

    void FixedUpdate()
    {
        if(Input.GetMouseButton(1) || Input.GetMouseButton(0))
        {
            count = count + 0.1f;
            countText.text = ((int)count).ToString();
        }
        // Both bounds are exclusive, so at exactly 1000 or 1500 the inverter stays at height 13.
        if(count > 1000 && count < 1500)
        {
            inverter.transform.localPosition = new Vector3(0, 10, -13);
        }
        else
        {
            inverter.transform.localPosition = new Vector3(0, 13, -13);
        }
        if(count > PlayerPrefs.GetInt("highScoreSav"))
        {
            PlayerPrefs.SetInt("highScoreSav", (int)count);
            highScoreText.text = ((int)count).ToString();
        }
        PlayerPrefs.SetInt("scoreSav", (int)count);
    }

    void OnTriggerEnter()
    {
        count = count + 10.0f;
        countText.text = ((int)count).ToString();
    }
    
}
