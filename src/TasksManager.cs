/*
 * Keeps one persistent TasksManager across scene loads, holding up to 100 task strings with
 * matching GameObject references.
 */
using UnityEngine;

/// <summary>
/// Handles player Tasks (player-driven quests).
/// </summary>
public class TasksManager : MonoBehaviour
{
    public static TasksManager instance;
    public static int MAX_TASKS = 100;

    public int taskCount;
    public string[] task = new string[MAX_TASKS];
    public GameObject[] taskGORef = new GameObject[MAX_TASKS];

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
            InitTasks();
        }
    }

    /// <summary>
    /// Marks every task slot empty with string.Empty; the GameObject references and taskCount are
    /// left untouched.
    /// </summary>
    public void InitTasks()
    {
        for (int i = 0; i < MAX_TASKS; i++)
        {
            task[i] = string.Empty;
        }
    }
}
