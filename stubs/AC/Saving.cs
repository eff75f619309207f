// Stand-in for Adventure Creator (AC): saving, scene changes and remembered data, written for this project from the game's call sites.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AC
{
    /// <summary>Save files hold every global variable, one JSON file per slot in SaveFolder.</summary>
    public static class SaveSystem
    {
        /// <summary>Host: where save files go.</summary>
        public static string SaveFolder = Path.Combine(Path.GetTempPath(), "AC_StandIn_Saves");

        static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

        static string SlotFile(int saveID)
        {
            return Path.Combine(SaveFolder, "save_" + saveID + ".json");
        }

        /// <summary>Host: raise OnBeforeSaving, then write every global variable to the slot's file.</summary>
        public static void SaveGame(int saveID)
        {
            EventManager.RaiseBeforeSaving(saveID);
            Directory.CreateDirectory(SaveFolder);
            File.WriteAllText(SlotFile(saveID), JsonSerializer.Serialize(GlobalVariables.GetAll(), json));
        }

        /// <summary>Host: read the slot's global variables back, then raise OnFinishLoading.</summary>
        public static void LoadGame(int saveID)
        {
            GlobalVariables.SetAll(JsonSerializer.Deserialize<List<GVar>>(File.ReadAllText(SlotFile(saveID)), json));
            EventManager.RaiseFinishLoading();
        }

        public static int GetNumSlots()
        {
            return Directory.Exists(SaveFolder) ? Directory.GetFiles(SaveFolder, "save_*.json").Length : 0;
        }

        public static void DeleteSave(int saveID)
        {
            if (File.Exists(SlotFile(saveID)))
            {
                File.Delete(SlotFile(saveID));
            }
        }
    }

    public class SceneInfo
    {
        public string name;
        public int number;
    }

    public class ScriptData
    {
        public int objectID;
        public string data;
    }

    public class SingleLevelData
    {
        public int sceneNumber;
        public List<ScriptData> allScriptData = new List<ScriptData>();
    }

    public class LevelStorage
    {
        public List<SingleLevelData> allLevelData = new List<SingleLevelData>();
    }

    public class SceneChanger
    {
        readonly Dictionary<string, int> sceneNumbers = new Dictionary<string, int>();
        SceneInfo previous;

        /// <summary>Scene numbers are given in order of first use.</summary>
        int Number(string sceneName)
        {
            if (!sceneNumbers.TryGetValue(sceneName, out int number))
            {
                number = sceneNumbers.Count;
                sceneNumbers[sceneName] = number;
            }
            return number;
        }

        public SceneInfo GetPreviousSceneInfo()
        {
            return previous;
        }

        /// <summary>Host: store the leaving scene's RememberConversation data, load the scene, raise OnAfterChangeScene(No).</summary>
        public void ChangeScene(string sceneName)
        {
            string leaving = SceneManager.GetActiveScene().name;
            int number = Number(leaving);
            List<SingleLevelData> all = KickStarter.levelStorage.allLevelData;
            all.RemoveAll(d => d.sceneNumber == number);
            SingleLevelData level = new SingleLevelData { sceneNumber = number };
            foreach (RememberConversation remember in Object.FindObjectsOfType<RememberConversation>())
            {
                level.allScriptData.Add(new ScriptData { objectID = remember.constantID, data = remember.SaveData() });
            }
            all.Add(level);
            previous = new SceneInfo { name = leaving, number = number };
            SceneManager.LoadScene(sceneName);
            Number(sceneName);
            EventManager.RaiseAfterChangeScene(LoadingGame.No);
        }
    }

    public class Remember : MonoBehaviour
    {
        public int constantID;

        public virtual string SaveData()
        {
            return "";
        }

        public virtual void LoadData(string stringData)
        {
        }
    }

    /// <summary>Keeps its conversation state as a string.</summary>
    public class RememberConversation : Remember
    {
        public string state = "";

        public override string SaveData()
        {
            return state;
        }

        public override void LoadData(string stringData)
        {
            state = stringData;
        }
    }
}
