/*
 * Action holding a task text and a TaskUse choice. Run returns 0, so the action list never waits
 * on it, and Skip calls Run.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AC
{
	[System.Serializable]
	public class UpdateTask : Action
	{
		// Declare variables below
		public string taskText;
		public TaskUse taskUse;

		/// <summary>
		/// Chooses which of the two branches in Run applies.
		/// </summary>
		public enum TaskUse {Add, Complete};

		public UpdateTask()
		{
			this.isDisplayed = true;
			category = ActionCategory.Document;
			title = "Update Task";
			description = "This action can reveal a task or hide it.";


		}


		override public float Run()
		{
			if(taskUse == TaskUse.Add)
			{
			}
			else if(taskUse == TaskUse.Complete)
			{
			}

			return 0f;
		}

		
		override public void Skip()
		{
			Run();
		}


	}

}
