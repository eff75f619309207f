/*
 * Action that passes its serialized letterNumber to the letter manager. It returns 0 so the action
 * list does not wait, and Skip runs the same call.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class SendLetter : Action
	{

        public int letterNumber;

        public SendLetter()
		{
			this.isDisplayed = true;
			category = ActionCategory.Document;
			title = "Send Letter";
			description = "Pigeon arrives with the inserted letter.";
		}


		override public float Run () {

            LetterManager.instance.SendLetter(letterNumber);

			return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}

	}

}
