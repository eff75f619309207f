/*
 * Each frame, shows "Next Turn" when QueueManager's queue count is zero and "Next Turn Inactive"
 * otherwise, so exactly one of the two is visible.
 */
using UnityEngine;
using AC;

public class TurnAdvanceBtn : MonoBehaviour
{
	public TurnAdvanceBtn ()
	{
	}

	void Update ()
	{
		if (QueueManager.instance.queueCount == 0) {
			PlayerMenus.GetElementWithName ("Resource Panel", "Next Turn").IsVisible = true;
			PlayerMenus.GetElementWithName ("Resource Panel", "Next Turn Inactive").IsVisible = false;
		} else {
			PlayerMenus.GetElementWithName ("Resource Panel", "Next Turn").IsVisible = false;
			PlayerMenus.GetElementWithName ("Resource Panel", "Next Turn Inactive").IsVisible = true;
		}
	}
}
