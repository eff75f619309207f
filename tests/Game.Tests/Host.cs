// Test helpers playing the framework's part: action lists run as the framework runs them.
using System.Collections.Generic;
using UnityEngine;
using AC;

public static class Host
{
    /// <summary>Runs the actions as one action list whose parameter 0 holds the given object.</summary>
    public static ActionList Run(GameObject parameter, params Action[] actions)
    {
        ActionList list = new GameObject("ActionList").AddComponent<ActionList>();
        list.parameters.Add(new ActionParameter { ID = 0, parameterType = ParameterType.GameObject, gameObject = parameter });
        list.actions.AddRange(actions);
        list.RunFromIndex(0);
        return list;
    }

    public static ActionList Run(params Action[] actions)
    {
        return Run(null, actions);
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    public static GameObject Prefab(string name)
    {
        return ObjectReferences.instance.allCharacters[name];
    }

    public static int Index(string[] names, string name)
    {
        return System.Array.IndexOf(names, name);
    }
}
