/*
 * Closes or opens panels through the AC menu system. Each TurnOff method clears the named toggle
 * in the "Resource Panel" menu, and a failed cast to MenuToggle would throw.
 */
using UnityEngine;
using AC;

public class ResourcePanelClose : MonoBehaviour
{
	public ResourcePanelClose ()
	{
	}

	public void TurnOffArchives ()
	{
		(PlayerMenus.GetElementWithName ("Resource Panel", "Archives") as MenuToggle).isOn = false;
	}

	public void TurnOffMap ()
	{
		(PlayerMenus.GetElementWithName ("Resource Panel", "Map") as MenuToggle).isOn = false;
	}

	public void TurnOffAllies ()
	{
		(PlayerMenus.GetElementWithName ("Resource Panel", "Allies") as MenuToggle).isOn = false;
	}

	public void TurnOffAgents ()
	{
		(PlayerMenus.GetElementWithName ("Resource Panel", "Agents") as MenuToggle).isOn = false;
	}

	public void TurnOffOptions ()
	{
		// When the Resource Panel is hidden, its Options toggle is bypassed and the Preferences
		// menu is switched directly.
		if (PlayerMenus.GetMenuWithName ("Resource Panel").IsOn ()) {
			(PlayerMenus.GetElementWithName ("Resource Panel", "Options") as MenuToggle).isOn = false;
		} else {
			PlayerMenus.GetMenuWithName ("Preferences").TurnOff (false);
		}
	}

	public void TurnOnOptions ()
	{
		if (PlayerMenus.GetMenuWithName ("Resource Panel").IsOn ()) {
			(PlayerMenus.GetElementWithName ("Resource Panel", "Options") as MenuToggle).isOn = true;
		} else {
			PlayerMenus.GetMenuWithName ("Preferences").TurnOn (true);
		}
	}
}
