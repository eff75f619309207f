/*
 * Keeps one persistent queue of up to twenty characters in parallel arrays indexed by slot:
 * whether the slot is taken, the prefab or scene character it came from, the live instance, and
 * whether it was moved rather than spawned. QueueUp brings a character in from off screen to the
 * first free slot, QueueUpdate walks later characters forward into gaps, and QueueReInstantiate
 * rebuilds the live instances from the stored entries. After each change, queueCount is copied
 * into an Adventure Creator global integer variable.
 */
using UnityEngine;

/// <summary>
/// Handles queuing characters.
/// </summary>
public class QueueManager : MonoBehaviour
{
    public static QueueManager instance;
    public static int MAX_QUEUE_SLOTS = 20;

    public int queueCount;
    public int queueUpdater;
    public bool[] queueSlot = new bool[MAX_QUEUE_SLOTS];

    Vector3[] queuePos = new Vector3[MAX_QUEUE_SLOTS];
    public GameObject[] queueCharacter = new GameObject[MAX_QUEUE_SLOTS];
    public GameObject[] queueCharacterInstance = new GameObject[MAX_QUEUE_SLOTS];
    public bool[] dontInstantiate = new bool[MAX_QUEUE_SLOTS];

    float queueOffset = 0.35f;
    float offScreenX = -3.686f;

    public Vector3 queueWalkAway = new Vector3(3.597f, -0.264f, 0);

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
            InitQueue();
        }
    }

    public void ClearQueueManager()
    {
        for (int i = 0; i < MAX_QUEUE_SLOTS; i++)
        {
            queueSlot[i] = false;
            queueCharacter[i] = null;
            queueCharacterInstance[i] = null;
            dontInstantiate[i] = false;
        }
        queueCount = 0;
        queueUpdater = 0;
        AC.GlobalVariables.SetIntegerValue(5, queueCount);
        InitQueue();
    }

    /// <summary>
    /// Slot positions step 0.35 leftward from x = -0.6 at y = -0.245: slot 0 is at -0.95, slot 1 at
    /// -1.3 and slot 2 at -1.65.
    /// </summary>
    void InitQueue()
    {
        float queuePosX = queueOffset;
        for (int i = 0; i < MAX_QUEUE_SLOTS; i++)
        {
            queuePos[i] = new Vector3(-0.6f - queuePosX, -0.245f, 0f);
            queuePosX += queueOffset;
        }
    }

    public void QueueUp(GameObject petitioner, bool dontInstantiate = false)
    {
        GameObject petitionerInst;
        // Characters start off screen, each 0.35 further left for every character already counted,
        // so with queueCount 2 the spawn is at x = -3.686 - 0.7 = -4.386.
        Vector3 spawnPos = new Vector3((offScreenX) - (queueOffset * queueCount), -0.284f, 0);
        if (!dontInstantiate)
        {
            petitionerInst = Instantiate(petitioner, spawnPos, new Quaternion());
        }
        else
        {
            petitionerInst = petitioner;
            petitionerInst.GetComponent<AC.Char>().Teleport(spawnPos, false);
        }

        queueCount += 1;
        AC.GlobalVariables.SetIntegerValue(5, instance.queueCount);

        AC.Char petitionerInstChar = petitionerInst.GetComponent<AC.Char>();

        // Takes the first free slot; if all MAX_QUEUE_SLOTS are taken the character still counts
        // in queueCount but gets no slot, move or place in queueUpdater, which counts the slots
        // the queue loops walk.
        for (int i = 0; i < MAX_QUEUE_SLOTS; i++)
        {
            if (!queueSlot[i])
            {
                petitionerInstChar.MoveToPoint(queuePos[i]);

                queueSlot[i] = true;
                queueUpdater += 1;
                if (!dontInstantiate)
                {
                    instance.queueCharacter[i] = petitioner;
                    instance.queueCharacterInstance[i] = petitionerInst;
                    instance.dontInstantiate[i] = false;
                }
                else
                {
                    // A moved scene character is recorded as the ObjectReferences entry with the
                    // same name, so that name must be a key there or the lookup throws.
                    // QueueReInstantiate later finds the character again by this name.
                    instance.queueCharacter[i] = ObjectReferences.instance.allCharacters[(petitioner.name)];
                    instance.queueCharacterInstance[i] = petitionerInst;
                    instance.dontInstantiate[i] = true;
                }
                Debug.Log("CHARACTER QUEUED: " + petitionerInst.name);
                break;
            }
        }
    }

    public void QueueUpdate()
    {
        // Only slots below queueUpdater are visited, and the slot after a gap is expected to hold
        // a character. Because the pass runs upward, a gap ripples forward: with slot 0 empty and
        // slots 1 and 2 filled, slot 1 moves to 0 and leaves 1 empty, then slot 2 moves to 1.
        // Neither queueCount nor queueUpdater changes here.
        for (int i = 0; i < queueUpdater; i++)
        {
            if (!queueSlot[i])
            {
                instance.queueCharacter[i] = instance.queueCharacter[i + 1];
                instance.queueCharacterInstance[i] = instance.queueCharacterInstance[i + 1];

                instance.queueCharacter[i + 1] = null;
                instance.queueCharacterInstance[i + 1] = null;

                AC.Char queueCharacterInstChar = instance.queueCharacterInstance[i].GetComponent<AC.Char>();
                queueCharacterInstChar.MoveToPoint(queuePos[i], false, false);

                dontInstantiate[i] = dontInstantiate[i + 1];
                dontInstantiate[i + 1] = false;

                queueSlot[i] = true;
                queueSlot[i + 1] = false;
            }
        }
    }

    public void QueueReInstantiate()
    {
        // queueCount is rebuilt from scratch by counting the taken slots, so after the pass it
        // matches the slots again.
        queueCount = 0;

        for (int i = 0; i < queueUpdater; i++)
        {
            if (queueSlot[i])
            {
                GameObject petitionerInst;
                Vector3 spawnPos = new Vector3((offScreenX) - (queueOffset * queueCount), -0.284f, 0);
                if (!instance.dontInstantiate[i])
                {
                    // Spawned characters are recreated directly at their slot rather than walking
                    // in. They are turned to face along the camera's right vector, flattened onto
                    // the horizontal plane.
                    petitionerInst = Instantiate(instance.queueCharacter[i], queuePos[i], new Quaternion());
                    instance.queueCharacterInstance[i] = petitionerInst;
                    Vector3 lookDir = new Vector3(UnityEngine.Camera.main.transform.right.x, 0, UnityEngine.Camera.main.transform.right.z);
                    petitionerInst.GetComponent<AC.Char>().SetLookDirection(lookDir, true);
                }
                else
                {
                    // Scene characters are looked up by the stored name with GameObject.Find and
                    // teleported to their slot instead of being recreated.
                    petitionerInst = GameObject.Find(instance.queueCharacter[i].name);
                    petitionerInst.GetComponent<AC.Char>().Teleport(queuePos[i], false);
                    instance.queueCharacterInstance[i] = petitionerInst;
                }
                queueCount += 1;

                AC.GlobalVariables.SetIntegerValue(5, instance.queueCount);
            }
        }
    }
}
