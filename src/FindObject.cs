/*
 * Two static lookups that return the GameObject whose ConstantID matches an id, or null when none
 * does.
 */
using UnityEngine;
using AC;

public class FindObject : MonoBehaviour {

    public static GameObject FindObjectByConstantID(int ID)
    {
        // Scans the ConstantID components FindObjectsOfType returns, which leaves out inactive
        // objects, and returns the first match.
        ConstantID[] constants = FindObjectsOfType<ConstantID>();
        foreach(ConstantID constID in constants)
        {
            if(constID.constantID == ID)
            {
                return constID.gameObject;
            }

        }
        return null;
    }

    public static GameObject FindCharacterByConstantID(int ID)
    {
        // Searches only ObjectReferences.instance.characterValues; every entry must carry a
        // ConstantID for the comparison to run.
        for(int i = 0; i < ObjectReferences.instance.characterValues.Count; i ++)
        {
            if(ObjectReferences.instance.characterValues[i].GetComponent<ConstantID>().constantID == ID)
            {
                return ObjectReferences.instance.characterValues[i].gameObject;
            }
        }
        return null;
    }
	
}
