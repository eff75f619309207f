/*
 * Passes the character whose constant ID is in global 14 into the running list's first parameter.
 * AssignParentList records the source asset when the list is a RuntimeActionList. AssignValues
 * then writes the character into both the runtime parameters and that asset's parameters. Run does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class GetParameter : Action
	{
		public int parameterID = -1;
		public GameObject petitioner;
		public int constantID = 0;
		public int charToPass;
		public GameObject character;
		
		private ActionListAsset myAsset;
		
		public GetParameter ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Character;
		title = "Get Parameter"; 
		description = "Get character parameter from global variable.";
		}
		
		override public void AssignParentList (ActionList actionList)
	{
		RuntimeActionList runtimeActionList = actionList as RuntimeActionList;
		if (runtimeActionList != null)
		{
			myAsset = runtimeActionList.assetSource;
		}
	}
		
		override public void AssignValues (List<ActionParameter> parameters)
		{
			charToPass = GlobalVariables.GetIntegerValue(14);
			character = FindObject.FindObjectByConstantID(charToPass);
			// The list must have at least one parameter, or this index fails.
			parameters[0].SetValue (character);
			
			if (myAsset != null)
			myAsset.parameters[0].SetValue (character);
			}
		
		
		override public float Run () 
		{
		return 0f;
		}
	
		override public void Skip ()
		{
			Run ();
		}

		
	}

}
