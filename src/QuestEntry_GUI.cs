/*
 * Handles a click on a quest log entry. It recolours the entry's label and finds the quest whose
 * title equals originalText. That quest is marked read in QuestManager, and the scene object
 * "QuestDescription" gets its description in the current language.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class QuestEntry_GUI : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every entry; it holds the last entry selected.
	/// </summary>
	private static GameObject selectedEntry;

	public string originalText;

	public void SelectEntry ()
	{
		selectedEntry = gameObject;
		selectedEntry.GetComponentInChildren<Text> ().color = QuestLogManager.instance.oldQuestColor;
		// Linear scan over questCount titles. If several titles equal originalText, each is marked
		// read and the description of the last match stays on screen.
		for (int i = 0; i < QuestManager.instance.questCount; i++) {
			if (originalText == QuestManager.instance.questTitle [i]) {
				// GameObject.Find only returns active objects; if "QuestDescription" is absent,
				// the GetComponent call below throws.
				GameObject questDescriptionGO = GameObject.Find ("QuestDescription");
				QuestManager.instance.isRead [i] = true;
				// The base description is set first, and languages 1 to 9 overwrite it with their
				// translation array. Language 0 or any other value keeps the base text.
				questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.questDescription [i];
                if (Options.GetLanguage () == 1) { // translation 1
                    questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation1 [i];
                } else if (Options.GetLanguage () == 2) { // translation 2
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation2 [i];
				} else if (Options.GetLanguage () == 3) { // translation 3
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation3 [i];
				} else if (Options.GetLanguage () == 4) { // translation 4
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation4 [i];
				} else if (Options.GetLanguage () == 5) { // translation 5
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation5 [i];
				} else if (Options.GetLanguage () == 6) { // translation 6
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation6 [i];
				} else if (Options.GetLanguage () == 7) { // translation 7
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation7 [i];
				} else if (Options.GetLanguage () == 8) { // translation 8
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation8 [i];
				} else if (Options.GetLanguage () == 9) { // translation 9
					questDescriptionGO.GetComponent<Text> ().text = QuestManager.instance.descriptionTranslation9 [i];
				}
			}
		}
	}
}
