/*
 * Waits for an ActionList to begin and, when its asset is actionListAsset, replaces the chosen
 * GameObject parameter with that object's parent, updating the parameter's int value to match.
 */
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
        if(this.actionListAsset == actionListAsset)
        {
            // Each run lifts the parameter one level, and only when the object has a parent; a
            // root object is left as it is.
            ActionParameter parameter = actionList.GetParameter(paramIDToSetAsParent);
            if (parameter.gameObject != null)
                if(parameter.gameObject.transform.parent != null)
                {
                    parameter.gameObject = parameter.gameObject.transform.parent.gameObject;
                    // The int value mirrors the parent's constant ID, or 0 when the parent has no
                    // ConstantID.
                    if(parameter.gameObject.GetComponent<ConstantID>())
                    {
                        parameter.intValue = parameter.gameObject.GetComponent<ConstantID>().constantID;
                    } else
                    {
                        parameter.intValue = 0;
                    }
                    Debug.Log("Set parent parameter of " + actionListAsset + " to " + parameter.gameObject);
                }
        }
    }
	
}
