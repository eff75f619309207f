using System.Collections.Generic;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace AC
{
	[System.Serializable]
	public class WalkAway : Action
	{
		
		// Declare variables below
		public GameObject petitioner;
		public int constantID = 0;

		public bool removeFromQueueCountOnly;

		public int parameterID = -1;

		public WalkAway ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Walk Away";
			description = "Character walks away off the screen, updates queue info.";

		}
        
        public override void AssignValues (List<ActionParameter> parameters)
        {
	        petitioner = AssignFile(parameters, parameterID, constantID, petitioner);
        }
        
		override public float Run()
		{

			QueueManager.instance.queueCount--;

			GlobalVariables.SetIntegerValue(5, QueueManager.instance.queueCount);

			if(QueueManager.instance.queueCount == 0)
			{
                GameObject.Find("NoQueueTriggerHolder").GetComponent<NoQueueTriggerHolder>().noQueueTriggerActionList.RunFromIndex(0);
			}

			if(!removeFromQueueCountOnly) // if false, the action should run as normal
				{


			// Petitioner should walk away off in the direction of a set point, from the center.
				Char petitionerCharInfo = petitioner.GetComponent<Char>();

				petitionerCharInfo.MoveToPoint(QueueManager.instance.queueWalkAway); // move this little guy off the screen

				petitioner.GetComponentInChildren<Hotspot>().TurnOff(); // disable the hotspot
			}
			
            	if(petitioner != null)
            	if(((petitioner).name) == "Aurelea")
				{
					GlobalVariables.SetBooleanValue(356, false);
				}

				else if(((petitioner).name) == "Lorsulia")
				{
					GlobalVariables.SetBooleanValue(357, false);
				}

				else if(((petitioner).name) == "Asalia")
				{
					GlobalVariables.SetBooleanValue(358, false);
				}

				else if(((petitioner).name) == "Cedani")
				{
					GlobalVariables.SetBooleanValue(359, false);
				}

				else if(((petitioner).name) == "Lord Jovan" || ((petitioner).name) == "Lord Jovan(Clone)")
				{
					GlobalVariables.SetBooleanValue(397, false);
				}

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
