using UnityEngine;
using AC;

public class SetParamParent : MonoBehaviour {

    public ActionListAsset actionListAsset;
    public int paramIDToSetAsParent;

    private void OnEnable()
    {
        EventManager.OnBeginActionList += OnBeginActionList;
    }

    private void OnDisable()
    {
        EventManager.OnBeginActionList -= OnBeginActionList;
    }

    private void OnBeginActionList(ActionList actionList, ActionListAsset actionListAsset, int startingIndex, bool isSkipping)
    {
        // The argument shadows the field, so this. selects the inspector-assigned asset.
        if(this.actionListAsset == actionListAsset)
        {
            ActionParameter asd = actionList.GetParameter(paramIDToSetAsParent);
            if (asd.gameObject != null)
                if(asd.gameObject.transform.parent != null)
                {
                    // Replaces the parameter with its parent and stores the parent's ConstantID,
                    // or 0 when it has none; root objects are left unchanged.
                    asd.gameObject = asd.gameObject.transform.parent.gameObject;
                    if(asd.gameObject.GetComponent<ConstantID>())
                    {
                        asd.intValue = asd.gameObject.GetComponent<ConstantID>().constantID;
                    } else
                    {
                        asd.intValue = 0;
                    }
                    Debug.Log("Set parent parameter of " + actionListAsset + " to " + asd.gameObject);
                }
        }
    }
	
}
