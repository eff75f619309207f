/*
 * Switches the settings manager's input method to match the selected option.
 */
using UnityEngine;


namespace AC
{
	[System.Serializable]
	public class ChangeInputMethod : Action {
	public string taskText;
	public enum SelectedInput {MouseAndKeyboard, Controller};
	public SelectedInput selectedInput;
	
	
		public ChangeInputMethod ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Custom;
		title = "Change Input Method";
		description = "You can change input method.";
		}
		
	override public float Run ()
		{
			if (selectedInput == SelectedInput.MouseAndKeyboard)
			{
			KickStarter.settingsManager.inputMethod = InputMethod.MouseAndKeyboard;
			}
			else if (selectedInput == SelectedInput.Controller)
			{
			// The Controller choice maps to InputMethod.KeyboardOrController; no other value is
			// touched.
			KickStarter.settingsManager.inputMethod = InputMethod.KeyboardOrController;
			}
			return 0f;
		}
		
		override public void Skip ()
		{
		Run ();
		}

	}
}
