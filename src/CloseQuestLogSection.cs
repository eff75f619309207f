/*
 * Shows or hides the entries of a quest log section to match this object's Toggle. It acts on
 * every child of the parent except index 0, which is never changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseQuestLogSection : MonoBehaviour
{
    public void CloseSection()
    {
        GameObject parentObj = transform.parent.gameObject;
        

        if (!this.gameObject.GetComponent<Toggle>().isOn)
        {
            for (int x = 1; x < parentObj.transform.childCount; x++)
            {
                parentObj.transform.GetChild(x).gameObject.SetActive(false);
            }
        }
        else if (this.gameObject.GetComponent<Toggle>().isOn)
        {
            for (int x = 1; x < parentObj.transform.childCount; x++)
            {
                parentObj.transform.GetChild(x).gameObject.SetActive(true);
            }
        }
    }
}
