using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AC
{
	[System.Serializable]
	public class TextPrompt : Action, ITranslatable
	{
		public string text;
		public int textID;

		public TextPrompt ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Document;
			title = "Text Prompt";
			description = "Display a text prompt GUI.";
		}


		override public float Run()
		{
			if(GlobalVariables.GetIntegerValue(48) == 0)
			{
				GlobalVariables.SetStringValue(20, TranslationManager.instance.TranslateToAll(text, textID));

				PlayerMenus.GetMenuWithName("Text Prompt").TurnOn();

				GlobalVariables.SetIntegerValue(48, 1);
			}

			if(GlobalVariables.GetIntegerValue(48) == 1)
			{
				isRunning = true;
				return defaultPauseTime;
			}

			
			if(GlobalVariables.GetIntegerValue(48) == 2)
			{

				isRunning = false;
				GlobalVariables.SetIntegerValue(48, 0);

				return 0f;
			}
			
			Debug.LogError("Text Prompt GUI ERROR");

			return 0f;
		}
		
		override public void Skip()
		{
			Run();
		}


		#if UNITY_EDITOR
		
		override public void ShowGUI (List<ActionParameter> parameters)
		{	
			text = ActionUnityEvent.ShowText (parameters, text, "Display text:", "The text to display");
		}
		
		#endif


		/**
		 * <summary>Gets the translatable text of this Action, so that it can be identified in the Speech Manager.</summary>
		 * <returns>The translatable text of this Action</returns>
		 */
		public string GetTranslatableString (int index)
		{
			return text;
		}


		/**
		 * <summary>Gets a "old"-style (i.e. pre-1.31) unique ID for this Action, so that it can be identified in the Speech Manager.
		 * This is needed to ensure compatibility with old Speech line IDs</summary>
		 * <returns>A unique ID for this action, so that it can be identified in the Speech Manager</returns>
		 */
		public int GetTranslationID (int index)
		{
			return textID;
		}

	}

}
