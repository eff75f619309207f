/*
 * Action that shows an advisor tip unless global boolean 104 is set: it sets boolean 21, stores
 * tipNumber in integer 22 and activates the tip graphic under the Advisor-tagged object.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class AdvisorTip : Action
	{

		public int tipNumber;


		public AdvisorTip()
		{
			this.isDisplayed = true;
			category = ActionCategory.Document;
			title = "Advisor Tip";
			description = "Shows advisor tip!";
		}
		
		
		override public float Run()
		{
			if(!GlobalVariables.GetBooleanValue(104))
			{
				GlobalVariables.SetBooleanValue(21, true);
				GlobalVariables.SetIntegerValue(22, tipNumber);
				GameObject.FindGameObjectWithTag("Advisor").GetComponentInChildren <AdvisorTipGraphic>().tipGraphic.SetActive(true);
			}
			
			return 0f;
		}


		public override void Skip ()
		{
			Run ();
		}
	}

}
