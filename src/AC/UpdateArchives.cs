using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace AC
{
	[System.Serializable]
	public class UpdateArchives : Action, ITranslatable
	{
		// Declare variables below
		public string questName;
		public bool addEntry;
		public bool updateEntry;
		public bool completeEntry;
		public bool dontShowNotification;

		public string addDescription;
		public int addDescriptionID;

		private int boolCounter;

		public UpdateArchives()
		{
			this.isDisplayed = true;
			category = ActionCategory.Document;
			title = "Update Archives";
			description = "This action can Add, Update or Complete an Entry.";

		}


		override public float Run()
		{

			boolCounter = 0;

			if(addEntry)
			{
				boolCounter++;
			}

			if(updateEntry)
			{
				boolCounter++;
			}

			if(completeEntry)
			{
				boolCounter++;
			}


			if(addEntry)
			{
				QuestLogManager.instance.AddEntry(questName);

				if(boolCounter == 1 && !dontShowNotification) // if this action is ONLY for adding an entry and we don't want it to not show a notification
					{
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.QuestNew);
                    }
			}

			if(updateEntry)
			{
						QuestLogManager.instance.UpdateEntry(questName, addDescription,  addDescriptionID);

				if(boolCounter == 1 && !dontShowNotification) // if this action is ONLY for updating an entry and we don't want it to not show a notification
					{
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.QuestUpdate);
                    } 
			}

			if(completeEntry)
			{
						QuestLogManager.instance.CompleteEntry(questName);

				if(boolCounter == 1 && !dontShowNotification) // if this action is ONLY for completing an entry and we don't want it to not show a notification
					{
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.QuestComplete);
                    } 
			}

			if(boolCounter == 2 )
			{
				if(addEntry && updateEntry && !dontShowNotification)
				{
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.QuestNewAndUpdate);
                } 
				else if(updateEntry && completeEntry && !dontShowNotification)
				{
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.QuestUpdateAndComplete);
                }
			}
			else if(boolCounter == 3 && !dontShowNotification)
				{
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.QuestNewAndUpdateAndComplete);
                }


			return 0f;
		}

		
		override public void Skip()
		{
			Run();
		}

#if UNITY_EDITOR
		override public void ShowGUI (List<ActionParameter> parameters)
		{	
			questName = ActionUnityEvent.ShowText (parameters, questName, "Quest Name:", "The exact name of the quest to add/complete/update.");

			EditorGUILayout.BeginVertical("Button");

			addEntry = EditorGUILayout.Toggle("Add Entry?", addEntry);

			updateEntry = EditorGUILayout.Toggle("Update Entry?", updateEntry);

			completeEntry = EditorGUILayout.Toggle("Complete Entry?", completeEntry);

			if(updateEntry)
			{
				addDescription = ActionUnityEvent.ShowText (parameters, addDescription, "New Description:", "The new description to replace.");
			}

			EditorGUILayout.EndVertical();
		}
		
#endif


		/**
		 * <summary>Gets the translatable description of this Action, so that it can be identified in the Speech Manager.</summary>
		 * <returns>The translatable description of this Action</returns>
		 */
		public string GetTranslatableString (int index)
		{
			return addDescription;
		}


		/**
		 * <summary>Gets a "old"-style (i.e. pre-1.31) unique ID for this Action, so that it can be identified in the Speech Manager.
		 * This is needed to ensure compatibility with old Speech line IDs</summary>
		 * <returns>A unique ID for this action, so that it can be identified in the Speech Manager</returns>
		 */
		public int GetTranslationID (int index)
		{
			return addDescriptionID;
		}


	}

}
