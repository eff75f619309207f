/*
 * After a scene change that is not a save load, searches stored level data for the previous scene
 * given by the scene changer and loads any script data saved under this object's
 * RememberConversation ID into that component. The ID is read when the component is enabled, so it
 * must be set by then.
 */
using UnityEngine;
using AC;

[RequireComponent(typeof(RememberConversation))]
public class SyncConversations : MonoBehaviour {

    private int constantID;
    private RememberConversation rememberConversation;

	private void OnEnable ()
	{
        rememberConversation = GetComponent<RememberConversation>();
        constantID = rememberConversation.constantID;
        EventManager.OnAfterChangeScene += OnAfterChangeScene;
    }
	
	private void OnDisable ()
	{
        EventManager.OnAfterChangeScene -= OnAfterChangeScene;
    }
    void OnAfterChangeScene(LoadingGame loadingGame)
    {
        // An ID of 0 is treated as unset, so no lookup is made.
        if(constantID == 0)
        {
            return;
        }

        // Only plain scene changes and player switches run the lookup; loading a saved game skips
        // it.
        if(loadingGame == LoadingGame.No || loadingGame == LoadingGame.JustSwitchingPlayer)
        {
            SceneInfo sceneInfo = KickStarter.sceneChanger.GetPreviousSceneInfo();

            Debug.Log("Load data for scene " + sceneInfo.name + " - " + sceneInfo.number + ", Searching for data ID: " + constantID);

            foreach (SingleLevelData data in KickStarter.levelStorage.allLevelData)
            {
                if (data.sceneNumber == sceneInfo.number)
                {
                    foreach (ScriptData scriptData in data.allScriptData)
                    {
                        // Null or empty data is skipped; if several entries match, each is loaded
                        // in turn, so the last one wins.
                        if (scriptData.data != null && scriptData.data.Length > 0)
                        {
                            if(scriptData.objectID == constantID)
                            {
                                Debug.Log("Found save data in last scene, applying to self.", gameObject);
                                rememberConversation.LoadData(scriptData.data);
                            }
                        }
                    }
                }
            }
        }
    }
}
