/*
 * Sends the parameter character to the dungeon or releases them by name, according to the release
 * flag. DungeonManager receives the same name whether the object is a spawned copy or a scene
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class Imprison : Action
	{
		
		public int parameterID = -1;
		public GameObject petitioner;
		public int constantID = 0;
		public bool release;
		public bool isCharacterInScene;
		
		public Imprison ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Character;
		title = "Imprison"; 
		description = "This character will appear in the dungeons!";
		}
		

		override public void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile (parameters, parameterID, constantID, petitioner);
		}
		
		
		override public float Run () 
		{
		string charName;
		
		if (petitioner.name.Contains("(Clone)"))
			{
			// Spawned copies carry "(Clone)", so their names are mapped back through
			// ObjectReferences.GetRealName.
			charName = ObjectReferences.instance.GetRealName (petitioner.name);
			}
		else
			charName = petitioner.name;
			
		if (!release)
			DungeonManager.instance.Imprison(charName);
		else
			DungeonManager.instance.ReleaseFromDungeon(charName);
		
		return 0f;
		}
	
		override public void Skip ()
		{
			Run ();
		}

		
	}

}
