using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace AC
{

	[System.Serializable]
	public class UpdateQueue : Action
	{
		// Declare variables below
		public GameObject petitioner;
		public int constantID = 0;
		public int parameterID = -1;

		public UpdateQueue()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Update Queue";
			description = "Update queue with the selected character.";
		}

		public override void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile(parameters, parameterID, constantID, petitioner);
		}


		override public float Run()
		{
			// Finds the petitioner's name in the queueCharacterInstance array and sets it's queueSlot to false

			for(int i=0; i<QueueManager.instance.queueUpdater; i++)
			{
				if((petitioner).name == (QueueManager.instance.queueCharacterInstance[i]).name)
				{
					QueueManager.instance.queueSlot[i] = false;
				}
			}

			QueueManager.instance.queueUpdater--;

			QueueManager.instance.QueueUpdate();

			return 0f;
		}

		
		override public void Skip()
		{
			Run();
		}

#if UNITY_EDITOR
		override public void ShowGUI (List<ActionParameter> parameters)
		{
			parameterID = Action.ChooseParameterGUI ("Petitioner:", parameters, parameterID, ParameterType.GameObject);
			if (parameterID < 0)
				petitioner = (GameObject) EditorGUILayout.ObjectField ("Petitioner:", petitioner, typeof(GameObject), true);

			constantID = FieldToID (petitioner, constantID);
			petitioner = IDToField (petitioner, constantID, true);
		}
		
#endif


	}

}
