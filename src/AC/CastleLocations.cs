/*
 * Unlocks a named location on either the "Map" or the "Castle Map" by passing both names to
 * LocationManager.EnableLocation.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class CastleLocations : Action
	{
		
		public string locationName;
		public bool isCastleLocation;
		
		/// <summary>
		/// Rebuilt on every Run from isCastleLocation.
		/// </summary>
		string mapType;
		
		public CastleLocations ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Document;
		title = "Show Map Location"; 
		description = "Unlock selected castle location.";
		}
		
		
		override public float Run ()
		{
		if (!isCastleLocation)
			mapType = "Map";
		else
			mapType = "Castle Map";
			
		LocationManager.instance.EnableLocation (mapType, locationName);
		
		return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}
	}
}
