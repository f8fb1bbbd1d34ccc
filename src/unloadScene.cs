using UnityEngine;
using UnityEngine.SceneManagement;

public class unloadScene : MonoBehaviour
{
    static string GetStaticSceneName(GameObject gameObject) => gameObject.scene.name;

    /// <summary>
    /// Unloads the piece this object belongs to once the player leaves its trigger.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            SceneManager.UnloadSceneAsync(GetStaticSceneName(gameObject));
        }
        Debug.Log("part deleted"); 
    }
}
