/*
 * Keeps one persistent InactivityTimer across scene loads and checks keys every frame. Holding
 * space runs the game at five times speed. Once no key has been pressed for timeToWait seconds, it
 * runs timerActionList from its first action, except while the MainMenu scene is active.
 */
using UnityEngine;
using AC;
using UnityEngine.SceneManagement;

/// <summary>
/// Restarts the demo upon inactivity.
/// </summary>
public class InactivityTimer : MonoBehaviour
{
    public static InactivityTimer instance;

    public float inputTimer;
    public float timeToWait;

    public ActionListAsset timerActionList;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            inputTimer = timeToWait;
        }
        
    }

    void Update()
    {
        if (Input.GetKey("space"))
        {
            Time.timeScale = 5f;
        }
        else
        {
            Time.timeScale = 1f;
        }

        // Any input sets the timer back; once it runs out the demo restarts.
        if (Input.anyKey)
        {
            inputTimer = timeToWait;
        }
        else
        {
            inputTimer -= Time.deltaTime;
            if (inputTimer <= 0f)
            {
                RestartDemo();
            }
        }
    }

    /// <summary>
    /// With checkScene false the action list runs even in MainMenu. Both paths first refill the
    /// timer, so the restart fires once rather than on every later frame.
    /// </summary>
    void RestartDemo(bool checkScene = true)
    {
        inputTimer = timeToWait;
        if (checkScene)
        {
            if (SceneManager.GetActiveScene().name != "MainMenu")
            {
                timerActionList.RunFromIndex(0);
            }
        }
        else
        {
            timerActionList.RunFromIndex(0);
        }
    }
}
