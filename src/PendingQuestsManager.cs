using UnityEngine;

/// <summary>
/// Holds characters whose quests fire once the player returns, with a countdown per slot at the
/// same index.
/// </summary>
public class PendingQuestsManager : MonoBehaviour {

	public static int MAX_PENDING_QUESTS = 50;
	public static PendingQuestsManager instance = null;

	// List of characters with quests which are waiting to be triggered when the player returns
	public GameObject[] characterSlot = new GameObject[MAX_PENDING_QUESTS];
	// Relative time in actual seconds 
	public int[] characterBackIn = new int[MAX_PENDING_QUESTS];

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
		}
		else{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	/// <summary>
	/// Empties every slot and countdown so a new game starts with no pending quests.
	/// </summary>
	public void ClearPendingQuestManager(){
		for (int i = 0; i < MAX_PENDING_QUESTS; i++) {
			characterSlot[i] = null;
			characterBackIn[i] = 0;
		}
		return;
	}

}
