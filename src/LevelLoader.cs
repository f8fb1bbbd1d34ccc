/*
 * Adds a random level part scene on top of the current ones when an EndLvl trigger is entered, and
 * provides start and quit handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "EndLvl")
        {
            Debug.Log("part added");
            // The upper bound is exclusive, so any build index from 3 to the last scene can be
            // picked.
            SceneManager.LoadSceneAsync(Random.Range(3, SceneManager.sceneCountInBuildSettings), LoadSceneMode.Additive);
        }
    }
    public void StartGame()
    {
        SceneManager.LoadScene("Player", LoadSceneMode.Single);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
