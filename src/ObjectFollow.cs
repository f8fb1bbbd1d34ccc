/*
 * Moves the player sideways with the mouse while a mouse button is held, and meanwhile pulls every
 * object tagged Lvl toward it at a speed that keeps growing. Escape toggles the cursor lock.
 * Dropping below zero height reloads the active scene, while touching kill or leaving Ground loads
 * Start. Every collision starts a shake on the assigned ToShake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectFollow : MonoBehaviour
{
    public float sens = 20.0f;
    bool toggle;
    bool mDown;

    public ToShake toShake;

    public float vel = 1.0f;
    public float velInc = 1.0f;

    GameObject[] lvls;

    Rigidbody rb;

    void Start()
    {
        SceneManager.LoadScene("part0", LoadSceneMode.Additive);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        rb = GetComponent<Rigidbody>();
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            toggle = !toggle;
            if(toggle)
            {
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
            else
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }
    }
    void FixedUpdate()
    {
        if(Input.GetMouseButton(1) || Input.GetMouseButton(0))
        {
            // Movement begins only on the second physics step in a row with a button held, so the
            // first step just sets mDown.
            if(mDown)
            {
                rb.velocity = new Vector3(Input.GetAxis("Mouse X") * Time.deltaTime * sens * 100, 0, 0);
                lvls = GameObject.FindGameObjectsWithTag("Lvl");
                for(int i= 0; i < lvls.Length; i++)
                {
                    lvls[i].transform.Translate(0f, 0, -vel / 10.0f);
                }
                // Speed grows by velInc/1000 on each moving step: with the defaults, 1.0 becomes
                // 1.1 after 100 steps, and parts then move 0.11 units per step.
                vel += velInc / 1000.0f;
            }
            mDown = true;
        }
        else
        {
            mDown = false;
        }
        if(transform.position.y < 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name, LoadSceneMode.Single);
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "kill")
        {
            SceneManager.LoadScene("Start", LoadSceneMode.Single);
        }
        StartCoroutine(toShake.Shake(0.1f, 0.05f));
    }
    void OnCollisionExit(Collision col)
    {
        if(col.gameObject.tag == "Ground")
        {
            SceneManager.LoadScene("Start", LoadSceneMode.Single);
        }
    }
}
