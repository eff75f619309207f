/*
 * Calls SetActive on the assigned GameObject with the activate flag. The field must be assigned
 * before Run, or the call throws.
 */
using UnityEngine;


namespace AC
{
	[System.Serializable]
	public class EnableGameObject : Action {
	public bool activate;
	public GameObject gameObject;
	
		public EnableGameObject ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Custom;
		title = "Activate or Deactivate Game Object";
		description = "Allows you to activate or deactivate a Unity Game Object in the USUAL WAY";
		}
		
	override public float Run ()
		{
		gameObject.SetActive(activate);
		return 0f;
		}
		
		override public void Skip ()
		{
		Run ();
		}

	}
}
