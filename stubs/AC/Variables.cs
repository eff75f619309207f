// Stand-in for Adventure Creator (AC): global variables, written for this project from the game's call sites.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace AC
{
    public enum VariableType { Boolean, Integer, String, Float, PopUp }

    [Serializable]
    public class GVar
    {
        public int id;
        public string label = "";
        public VariableType type;
        public int val;
        public float floatVal;
        public string textVal = "";
    }

    public static class GlobalVariables
    {
        static readonly Dictionary<int, GVar> vars = new Dictionary<int, GVar>();
        static Dictionary<int, string[]> popups;

        static GVar Get(int id)
        {
            vars.TryGetValue(id, out GVar v);
            return v;
        }

        static GVar Set(int id, VariableType type)
        {
            // An ID that has not been set yet is added here with the type of this call; AC's
            // global variables are defined ahead of time in its Variables Manager, so an unknown
            // ID is not added there.
            if (!vars.TryGetValue(id, out GVar v))
            {
                v = new GVar { id = id };
                vars[id] = v;
            }
            v.type = type;
            return v;
        }

        public static bool GetBooleanValue(int _id, bool synchronise = true)
        {
            GVar v = Get(_id);
            return v != null && v.val != 0;
        }

        public static void SetBooleanValue(int _id, bool _value, bool synchronise = true)
        {
            Set(_id, VariableType.Boolean).val = _value ? 1 : 0;
        }

        public static int GetIntegerValue(int _id, bool synchronise = true)
        {
            GVar v = Get(_id);
            return v != null ? v.val : 0;
        }

        public static void SetIntegerValue(int _id, int _value, bool synchronise = true)
        {
            Set(_id, VariableType.Integer).val = _value;
        }

        public static float GetFloatValue(int _id, bool synchronise = true)
        {
            GVar v = Get(_id);
            return v != null ? v.floatVal : 0f;
        }

        public static void SetFloatValue(int _id, float _value, bool synchronise = true)
        {
            Set(_id, VariableType.Float).floatVal = _value;
        }

        public static string GetStringValue(int _id)
        {
            GVar v = Get(_id);
            return v != null ? v.textVal : "";
        }

        public static void SetStringValue(int _id, string _value)
        {
            Set(_id, VariableType.String).textVal = _value;
        }

        public static void SetPopupValue(int _id, int _value)
        {
            Set(_id, VariableType.PopUp).val = _value;
        }

        /// <summary>The label at the popup's index, from the shipped Resources/GlobalVariables.json; "" if there is none.</summary>
        public static string GetPopupValue(int _id, int languageNumber = 0)
        {
            if (popups == null)
            {
                popups = new Dictionary<int, string[]>();
                // Popup labels are read from this JSON file once, on the first call, instead of
                // from the variable's own definition as in AC.
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", "GlobalVariables.json");
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
                foreach (JsonProperty p in doc.RootElement.GetProperty("popups").EnumerateObject())
                {
                    popups[int.Parse(p.Name)] = JsonSerializer.Deserialize<string[]>(p.Value.GetRawText());
                }
            }
            int index = GetIntegerValue(_id);
            if (popups.TryGetValue(_id, out string[] labels) && index >= 0 && index < labels.Length)
            {
                return labels[index];
            }
            return "";
        }

        /// <summary>Host: every variable set so far (used by saving).</summary>
        public static List<GVar> GetAll()
        {
            return new List<GVar>(vars.Values);
        }

        /// <summary>Host: replaces all variables with these (used by loading).</summary>
        public static void SetAll(List<GVar> all)
        {
            vars.Clear();
            foreach (GVar v in all)
            {
                vars[v.id] = v;
            }
        }

        /// <summary>Host: forget every value (for tests).</summary>
        public static void Reset()
        {
            vars.Clear();
        }
    }
}
