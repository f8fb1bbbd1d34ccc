/*
 * Keeps this object's EventTrigger off until no mouse button is held, and frees the cursor when
 * loaded.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EnableButtons : MonoBehaviour
{
    EventTrigger eventTrigger;

    void Awake()
    {
        eventTrigger = GetComponent<EventTrigger>();
        eventTrigger.enabled = false;
        Debug.Log("Button disabled");
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
    void Update()
    {
        // A button held while loading must be released first; after that the trigger stays
        // enabled.
        if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1))
        {
            eventTrigger.enabled = true;
            Debug.Log("Button Enabled");
        }
    }
}
