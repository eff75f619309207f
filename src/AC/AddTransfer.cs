/*
 * Action that adds a named transfer with its gold, supplies, army and content values to
 * WeeklyIncomeManager, or removes a transfer by its title. Skip runs the same code.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class AddTransfer : Action
	{
		public enum TransferType
		{
			Remove, Add
		};
		
		public TransferType transferType;
		public string transferTitle;
		public int goldValue;
		public int suppliesValue;
		public int armyValue;
		public int contentValue;
		
		public AddTransfer()
		{
			this.isDisplayed = true;
			category = ActionCategory.Variable;
			title = "Add Transfer";
			description = "Add transfer to weekly income.";
		}
		
		
		
		override public float Run()
		{
			// Add always passes false as the last argument. Remove uses only transferTitle, so the
			// four values are ignored for it.
			if(transferType == TransferType.Add)
					WeeklyIncomeManager.instance.AddTransfer(transferTitle, goldValue, suppliesValue, armyValue, contentValue, false);
			else if(transferType == TransferType.Remove)
					WeeklyIncomeManager.instance.RemoveTransfer(transferTitle);
			
			return 0f;
		}


		public override void Skip ()
		{
			Run ();
		}
	}

}
