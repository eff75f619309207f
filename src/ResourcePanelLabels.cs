/*
 * Refreshes the resource panel labels every frame from global integers 1 to 4 and from
 * AgentManager's available agent counts. The turn and month labels are not written here.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class ResourcePanelLabels : MonoBehaviour
{
	public Text turnText;
	public Text monthText;
	public Text goldText;
	public Text suppliesText;
	public Text armyText;
	public Text contentText;
	public Text generalsText;
	public Text witchesText;
	public Text huntersText;
	public Text pigeonsText;

	void Update ()
	{
		goldText.text = GlobalVariables.GetIntegerValue (1).ToString ();
		suppliesText.text = GlobalVariables.GetIntegerValue (2).ToString ();
		armyText.text = GlobalVariables.GetIntegerValue (3).ToString ();
		contentText.text = GlobalVariables.GetIntegerValue (4).ToString ();

		generalsText.text = AgentManager.instance.generalsAvailable.ToString ();
		// The witch and hunter counts appear only while global integer 96 or 98 is above zero;
		// otherwise the label is blank.
		if (GlobalVariables.GetIntegerValue (96) > 0) {
			witchesText.text = AgentManager.instance.witchesAvailable.ToString ();
		} else {
			witchesText.text = string.Empty;
		}
		if (GlobalVariables.GetIntegerValue (98) > 0) {
			huntersText.text = AgentManager.instance.huntersAvailable.ToString ();
		} else {
			huntersText.text = string.Empty;
		}


		pigeonsText.text = AgentManager.instance.pigeonsAvailable.ToString ();
	}
}
