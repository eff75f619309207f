/*
 * Sets RenderSettings.ambientLight to the chosen color and finishes within the same frame; Skip
 * applies the same color.
 */
using UnityEngine;


namespace AC
{
	[System.Serializable]
	public class ChangeAmbientLight : Action {
	public Color ambientColor;
	
	
		public ChangeAmbientLight ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Custom;
		title = "Change Ambient Light";
		description = "Allows you to change amient light.";
		}
		
	override public float Run ()
		{
		RenderSettings.ambientLight = ambientColor;
		return 0f;
		}
		
		override public void Skip ()
		{
		Run ();
		}

	}
}
