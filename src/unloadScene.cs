/*
 * Unloads the scene that holds this object when a Player-tagged collider leaves its trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class unloadScene : MonoBehaviour
{
    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            SceneManager.UnloadSceneAsync(gameObject.scene.name);
        }
        Debug.Log("part deleted"); 
    }
}
