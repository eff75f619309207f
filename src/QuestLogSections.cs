/*
 * On first enable, finds four quest log containers by name and keeps their transforms in static
 * fields that any class can read.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestLogSections : MonoBehaviour
{
	public static Transform mainQuestParent;
	public static Transform sideQuestParent;
	public static Transform completeQuestParent;
	public static Transform familyQuestParent;
	private bool doOnce = false;

	void OnEnable ()
	{
		// doOnce is per instance. A container that is inactive or missing makes Find return null,
		// and reading its transform throws.
		if (!doOnce) {
			mainQuestParent = GameObject.Find ("MainQuests").transform;
			sideQuestParent = GameObject.Find ("SideQuests").transform;
			completeQuestParent = GameObject.Find ("CompletedQuests").transform;
			familyQuestParent = GameObject.Find ("FamilyQuests").transform;
			Debug.Log ("Found QuestLog Parents");
			doOnce = true;
		}
	}
}
