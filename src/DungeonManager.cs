/*
 * Persistent singleton that tracks up to 20 prisoner names by cell slot, with a world position for
 * each cell. Imprison fills the first free slot, and ReleaseFromDungeon clears a matching slot and
 * reports that slot's cell group through an AC global. CheckCellSlots spawns each stored character
 * at its cell. ClearDungeonManager should run before CheckCellSlots, because slots start as null
 * and only empty strings are skipped there.
 */
using UnityEngine;
using AC;

public class DungeonManager : MonoBehaviour
{
    public static DungeonManager instance;

    public static int MAX_PRISONERS = 20;

    public string[] prisoner = new string[MAX_PRISONERS];

    float cellOffset = 0.4f;
    Vector3[] cellPos = new Vector3[MAX_PRISONERS];

    void Awake()
    {
        //This makes the Gamemanagers data persist through all scenes in the game
        if (instance != null)
        {
            //Destroy our gameobject and exit
            Destroy(gameObject);
        }
        else
        {
            //Make this our instance
            instance = this;
            //Do Not destroy our gameObject on a scene change
            DontDestroyOnLoad(this.gameObject);
            InitCells();
        }
    }

    public void ClearDungeonManager()
    {
        for (int i = 0; i < MAX_PRISONERS; i++)
        {
            prisoner[i] = string.Empty;
        }

        // A fixed name fills slot 0, so Imprison starts placing prisoners from slot 1.
        prisoner[0] = "Divine Intervention";
    }

    /// <summary>
    /// Cells step 0.4 apart from x = -1.9, with extra gaps after cells 2 and 6. That gives -1.9,
    /// -1.5 and -1.1, then -0.62 to 0.58 for cells 3 to 6, then 1.08 onward. The gaps match the
    /// three groups that ReleaseFromDungeon reports.
    /// </summary>
    void InitCells()
    {
        float offset = cellOffset;
        int i = 0;

        for (i = 0; i < MAX_PRISONERS; i++)
        {
            cellPos[i] = new Vector3(-2.3f + offset, 0.075f, 0);

            if (i == 2)
            {
                offset += 0.08f;
            }
            else if (i == 6)
            {
                offset += 0.1f;
            }

            offset += cellOffset;
        }
    }

    public void Imprison(string charName)
    {
        for (int i = 0; i < MAX_PRISONERS; i++)
        {
            // Both null and empty count as free. If all 20 slots are taken, nothing is stored and
            // global 238 is not set.
            if (prisoner[i] == null || prisoner[i] == string.Empty)
            {
                prisoner[i] = charName;
                GlobalVariables.SetBooleanValue(238, true);
                break;
            }
        }
    }

    public void ReleaseFromDungeon(string charName)
    {
        for (int i = 0; i < MAX_PRISONERS; i++)
        {
            // Also matches a spawned copy, whose GameObject name has "(Clone)" appended. Only the
            // first match is cleared.
            if (prisoner[i] == charName || prisoner[i] + "(Clone)" == charName )
            {
                prisoner[i] = string.Empty;

                // Writes 0, 1 or 2 to global 364 for cells 0 to 2, 3 to 6 and 7 onward.
                if (i < 3)
                {
                    GlobalVariables.SetIntegerValue(364, 0);
                }
                else if (i >= 3 && i < 7)
                {
                    GlobalVariables.SetIntegerValue(364, 1);
                }
                else
                {
                    GlobalVariables.SetIntegerValue(364, 2);
                }

                break;
            }
        }
    }

    public void CheckCellSlots()
    {
        for (int i = 0; i < MAX_PRISONERS; i++)
        {
            if (prisoner[i] != string.Empty)
            {
                GameObject character = Instantiate(ObjectReferences.instance.allCharacters[prisoner[i]], cellPos[i], new Quaternion());
                
                // This is the camera's right vector flattened onto the ground plane.
                // Random.Range(0, 2) returns 0 or 1, so each prisoner faces along it or opposite
                // it with even odds.
                Vector3 faceTowards = new Vector3(Camera.main.transform.right.x, 0f, Camera.main.transform.right.z);

                int rnd = UnityEngine.Random.Range(0, 2);
                if (rnd == 0)
                {
                    character.GetComponent<Char>().SetLookDirection(faceTowards, true);
                }
                else
                {
                    character.GetComponent<Char>().SetLookDirection(-faceTowards, true);
                }
            }
        }
    }
}
