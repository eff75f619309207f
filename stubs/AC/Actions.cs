// Stand-in for Adventure Creator (AC): actions and action lists, written for this project from the game's call sites.
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
    public enum ParameterType { GameObject, GlobalVariable, InventoryItem, LocalVariable, String, Float, Integer, Boolean }

    [System.Serializable]
    public class ActionParameter
    {
        public int ID;
        public ParameterType parameterType;
        public GameObject gameObject;
        public int intValue;

        public void SetValue(GameObject _object)
        {
            gameObject = _object;
        }
    }

    [System.Serializable]
    public class Action
    {
        public bool isDisplayed;
        public ActionCategory category;
        public string title;
        public string description;
        public int numSockets = 1;
        public bool isRunning;
        public float defaultPauseTime = 0.1f;

        public virtual float Run()
        {
            return 0f;
        }

        public virtual void Skip()
        {
        }

        public virtual void AssignValues()
        {
        }

        public virtual void AssignValues(List<ActionParameter> parameters)
        {
            AssignValues();
        }

        public virtual void AssignParentList(ActionList actionList)
        {
        }

        /// <summary>The parameter's object when parameterID >= 0, else as AssignFile(constantID, field).</summary>
        public GameObject AssignFile(List<ActionParameter> parameters, int _parameterID, int _constantID, GameObject field)
        {
            if (_parameterID >= 0 && parameters != null)
            {
                ActionParameter p = parameters.Find(x => x.ID == _parameterID);
                if (p != null)
                {
                    return p.gameObject;
                }
            }
            return AssignFile(_constantID, field);
        }

        /// <summary>The object whose ConstantID is constantID when that is set and found, else the field.</summary>
        public GameObject AssignFile(int _constantID, GameObject field)
        {
            if (_constantID != 0)
            {
                foreach (ConstantID c in Object.FindObjectsOfType<ConstantID>())
                {
                    if (c.constantID == _constantID)
                    {
                        return c.gameObject;
                    }
                }
            }
            return field;
        }
    }

    [System.Serializable]
    public class ActionCheck : Action
    {
        public ActionCheck()
        {
            numSockets = 2;
        }

        public virtual bool CheckCondition()
        {
            return false;
        }
    }

    /// <summary>Runs its actions in order; a Run returning more than 0 is run again from Update after that many seconds.</summary>
    public class ActionList : MonoBehaviour
    {
        public List<Action> actions = new List<Action>();
        public List<ActionParameter> parameters = new List<ActionParameter>();

        int current;
        bool running;
        bool waiting;
        float resumeAt;

        public ActionParameter GetParameter(int _id)
        {
            return parameters.Find(p => p.ID == _id);
        }

        public void RunFromIndex(int index)
        {
            RuntimeActionList runtime = this as RuntimeActionList;
            EventManager.RaiseBeginActionList(this, runtime != null ? runtime.assetSource : null, index, false);
            current = index;
            running = true;
            waiting = false;
            Continue();
        }

        void Continue()
        {
            while (current < actions.Count)
            {
                Action action = actions[current];
                if (!waiting)
                {
                    action.AssignParentList(this);
                    action.AssignValues(parameters);
                }
                float wait = action.Run();
                if (wait > 0f)
                {
                    waiting = true;
                    resumeAt = Time.time + wait;
                    return;
                }
                waiting = false;
                // A check that fails ends the whole list here, and one that passes always goes on
                // to the next action in order; in AC each outcome of a check follows its own
                // configured ending instead.
                if (action is ActionCheck check && !check.CheckCondition())
                {
                    break;
                }
                current++;
            }
            running = false;
            OnFinished();
        }

        protected virtual void OnFinished()
        {
        }

        void Update()
        {
            if (running && waiting && Time.time >= resumeAt)
            {
                Continue();
            }
        }
    }

    public class RuntimeActionList : ActionList
    {
        public ActionListAsset assetSource;

        protected override void OnFinished()
        {
            Destroy(gameObject);
        }
    }

    public class ActionListAsset : ScriptableObject
    {
        public List<Action> actions = new List<Action>();
        public List<ActionParameter> parameters = new List<ActionParameter>();

        /// <summary>Runs the actions in a new RuntimeActionList holding a copy of this asset's parameters.</summary>
        public void RunFromIndex(int index)
        {
            RuntimeActionList list = new GameObject("RuntimeActionList: " + name).AddComponent<RuntimeActionList>();
            list.assetSource = this;
            list.actions = actions;
            list.parameters = parameters.ConvertAll(p => new ActionParameter { ID = p.ID, parameterType = p.parameterType, gameObject = p.gameObject, intValue = p.intValue });
            list.RunFromIndex(index);
        }
    }
}
