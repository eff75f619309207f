/*
 * Builds and maintains the on-screen quest log from QuestManager's data, creating a prefab entry
 * for each quest under the completed, main, side or family section. Each created entry is tracked
 * in tempQuestRef, with its quest title in the same slot of questRef. Its QuestEntry_GUI keeps the
 * untranslated title, so later calls can find it whatever language the label shows. UpdateEntry
 * appends text and marks the quest unread, and CompleteEntry moves a quest to the completed
 * section by destroying its entry and adding it again.
 */
using UnityEngine;
using AC;
using UnityEngine.UI;

public class QuestLogManager : MonoBehaviour {

	public static QuestLogManager instance = null;
	public GameObject questPrefab;
	public Color newQuestColor;
	public Color oldQuestColor;

	/// <summary>
	/// Parallel slot arrays: slot o holds a live entry and the title it was added under, and a null
	/// entry marks a free slot.
	/// </summary>
	public GameObject[] tempQuestRef = new GameObject[QuestManager.MAX_QUESTS];
	public string[] questRef = new string[QuestManager.MAX_QUESTS];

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
	/// Searches only the first questCount quests and matches by title, so every quest sharing that
	/// title gets its own entry. A completed quest goes to the completed section whatever its type,
	/// and a type other than the three handled here adds nothing.
	/// </summary>
	public void AddEntry(string questName){

		for (int i = 0; i < QuestManager.instance.questCount; i++) {

			if(QuestManager.instance.questTitle[i] == questName)
			{		
				if(QuestManager.instance.isCompleted[i])
				{
					GameObject newQuest = Instantiate(questPrefab, QuestLogSections.completeQuestParent);
					// The label shows the translated title while originalText keeps the raw title,
					// which is the key that RemoveEntry, UpdateEntry and CompleteEntry compare
					// against.
					newQuest.GetComponentInChildren<Text>().text = TranslationManager.instance.TranslateToAll(QuestManager.instance.questTitle[i], QuestManager.instance.questTitleID[i]);
					newQuest.GetComponentInChildren<QuestEntry_GUI>().originalText = QuestManager.instance.questTitle[i];

					if(QuestManager.instance.isRead[i])
					{
						newQuest.GetComponentInChildren<Text>().color = instance.oldQuestColor;
					}
					else{
						newQuest.GetComponentInChildren<Text>().color = instance.newQuestColor;
					}
					
					// Takes the first free slot; if all MAX_QUESTS slots are used, the entry still
					// appears but is never tracked, so later calls cannot recolour or remove it.
					for(int o = 0; o < QuestManager.MAX_QUESTS; o++){	
						if(tempQuestRef[o] == null){
							tempQuestRef[o] = newQuest;
							questRef[o] = questName;
							break;
						}
					}
					
				}
				else if(QuestManager.instance.questType[i] == QuestManager.QuestType.MainQuest)
				{		
					GameObject newQuest = Instantiate(questPrefab, QuestLogSections.mainQuestParent);	
					newQuest.GetComponentInChildren<Text>().text = TranslationManager.instance.TranslateToAll(QuestManager.instance.questTitle[i], QuestManager.instance.questTitleID[i]);
					newQuest.GetComponentInChildren<QuestEntry_GUI>().originalText = QuestManager.instance.questTitle[i];

					if(QuestManager.instance.isRead[i])
					{
						newQuest.GetComponentInChildren<Text>().color = instance.oldQuestColor;
					}
					else{
						newQuest.GetComponentInChildren<Text>().color = instance.newQuestColor;
					}

					for(int o = 0; o < QuestManager.MAX_QUESTS; o++){

						if(tempQuestRef[o] == null){
							tempQuestRef[o] = newQuest;
							questRef[o] = questName;
							break;
						}
					}
					
				}
				else if(QuestManager.instance.questType[i] == QuestManager.QuestType.SideQuest)
				{
					GameObject newQuest = Instantiate(questPrefab, QuestLogSections.sideQuestParent);
					newQuest.GetComponentInChildren<Text>().text = TranslationManager.instance.TranslateToAll(QuestManager.instance.questTitle[i], QuestManager.instance.questTitleID[i]);
					newQuest.GetComponentInChildren<QuestEntry_GUI>().originalText = QuestManager.instance.questTitle[i];


					if(QuestManager.instance.isRead[i])
					{
						newQuest.GetComponentInChildren<Text>().color = instance.oldQuestColor;
					}
					else{
						newQuest.GetComponentInChildren<Text>().color = instance.newQuestColor;
					}

					for(int o = 0; o < QuestManager.MAX_QUESTS; o++){

						if(tempQuestRef[o] == null){
							tempQuestRef[o] = newQuest;
							questRef[o] = questName;
							break;
						}
					}
					
				}
				else if(QuestManager.instance.questType[i] == QuestManager.QuestType.FamilyQuest)
				{
					GameObject newQuest = Instantiate(questPrefab, QuestLogSections.familyQuestParent);
					newQuest.GetComponentInChildren<Text>().text = TranslationManager.instance.TranslateToAll(QuestManager.instance.questTitle[i], QuestManager.instance.questTitleID[i]);
					newQuest.GetComponentInChildren<QuestEntry_GUI>().originalText = QuestManager.instance.questTitle[i];

					if(QuestManager.instance.isRead[i])
					{
						newQuest.GetComponentInChildren<Text>().color = instance.oldQuestColor;
					}
					else{
						newQuest.GetComponentInChildren<Text>().color = instance.newQuestColor;
					}
					
					for(int o = 0; o < QuestManager.MAX_QUESTS; o++){

						if(tempQuestRef[o] == null){
							tempQuestRef[o] = newQuest;
							questRef[o] = questName;
							break;
						}
					}
					
				}			
			}
		}

	}

	/// <summary>
	/// Appends description after a blank line to the base text and to each of the nine stored
	/// translations. Each translation is fetched from Adventure Creator's runtime languages using
	/// lineID and the language index 1 to 9.
	/// </summary>
	public void UpdateEntry(string questName, string description, int lineID){
		for (int i = 0; i < QuestManager.MAX_QUESTS; i++) {
			
			if(QuestManager.instance.questTitle[i] == questName)
			{	
				QuestManager.instance.questDescription[i] = QuestManager.instance.questDescription[i] + "\n\n" + description;

				QuestManager.instance.descriptionTranslation1[i] = QuestManager.instance.descriptionTranslation1[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 1);
				
				QuestManager.instance.descriptionTranslation2[i] = QuestManager.instance.descriptionTranslation2[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 2);
				
				QuestManager.instance.descriptionTranslation3[i] = QuestManager.instance.descriptionTranslation3[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 3);
				
				QuestManager.instance.descriptionTranslation4[i] = QuestManager.instance.descriptionTranslation4[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 4);
				
				QuestManager.instance.descriptionTranslation5[i] = QuestManager.instance.descriptionTranslation5[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 5);
				
				QuestManager.instance.descriptionTranslation6[i] = QuestManager.instance.descriptionTranslation6[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 6);
				
				QuestManager.instance.descriptionTranslation7[i] = QuestManager.instance.descriptionTranslation7[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 7);
				
				QuestManager.instance.descriptionTranslation8[i] = QuestManager.instance.descriptionTranslation8[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 8);
				
				QuestManager.instance.descriptionTranslation9[i] = QuestManager.instance.descriptionTranslation9[i] + "\n\n" + KickStarter.runtimeLanguages.GetTranslation(description, lineID, 9);
				
				// Marking the quest unread and giving its first tracked entry newQuestColor flags
				// the update to the player; only the first matching entry is recoloured.
				QuestManager.instance.isRead[i] = false;

				for(int o = 0; o < QuestManager.MAX_QUESTS; o++){

					if(tempQuestRef[o] != null)
					{
						if(tempQuestRef[o].GetComponentInChildren<QuestEntry_GUI>(true).originalText == questName)
						{
							tempQuestRef[o].GetComponentInChildren<Text>(true).color = instance.newQuestColor;
							break;
						}
					}
				}			
			}
		}
	}

	/// <summary>
	/// Order matters: isCompleted is set before ReInsertEntry calls AddEntry, so the rebuilt entry
	/// lands in the completed section, and because isRead is now false it gets newQuestColor.
	/// </summary>
	public void CompleteEntry(string questName){
		for (int i = 0; i < QuestManager.MAX_QUESTS; i++) {

			if(QuestManager.instance.questTitle[i] == questName)
			{	
				QuestManager.instance.isCompleted[i] = true;
				QuestManager.instance.isRead[i] = false;

				for(int o = 0; o < QuestManager.MAX_QUESTS; o++){
					
					if(tempQuestRef[o] != null)
					{
						if(tempQuestRef[o].GetComponentInChildren<QuestEntry_GUI>(true).originalText == questName)
						{
							tempQuestRef[o].GetComponentInChildren<Text>(true).color = instance.newQuestColor;
							break;
						}
					}
				}	
			}
		}
		// RemoveEntry frees one slot for this title, and ReInsertEntry then rebuilds the entry
		// through AddEntry.
		RemoveEntry(questName);
		ReInsertEntry(questName);
	}

	public void RemoveEntry(string questName){

		// Only the first tracked entry whose originalText matches is destroyed. Its slot is set to
		// null at once so it can be reused, since Unity destroys the object itself after the
		// current Update loop.
		for(int i = 0; i < tempQuestRef.Length; i++){
			if(tempQuestRef[i] != null)
			{
				if(tempQuestRef[i].GetComponentInChildren<QuestEntry_GUI>(true).originalText == questName)
				{
					Destroy(tempQuestRef[i]);				
					tempQuestRef[i] = null;
					break;
				}
			}
		}
	}

	/// <summary>
	/// questRef keeps the title after RemoveEntry clears the matching entry slot, so a quest that
	/// was logged before is re-added once, while a quest never added through AddEntry is skipped.
	/// </summary>
	void ReInsertEntry(string questName){
		for(int i = 0; i < questRef.Length; i++){
			if(questRef[i] == questName){
				AddEntry(questName);
				break;
			}
		}
	}

	public void CollapseSection(){

	}
	
	public void OpenSection(){

	}

}
