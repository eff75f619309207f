/*
 * Builds a task list under taskParent and mirrors each entry into TasksManager's task and
 * taskGORef arrays. The array index follows the entry's sibling index, and delete shifts later
 * entries down one slot. It also toggles the list's open and closed animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class TasksPanel : MonoBehaviour
{
	public GameObject taskPrefab;
	public GameObject taskParent;
	public GameObject inputField;
	private bool isOn;

	public void AddTask (string text = "")
	{
		GameObject buttonGO = Instantiate (taskPrefab, taskParent.transform);
		// The count is raised before use, so the first task takes index 1 and sibling index 1.
		TasksManager.instance.taskCount++;
		buttonGO.transform.SetSiblingIndex (TasksManager.instance.taskCount);

		if (text != string.Empty) {
			buttonGO.transform.GetChild (1).GetComponent<InputField> ().text = text;
			TasksManager.instance.task [TasksManager.instance.taskCount] = text;
		}

		TasksManager.instance.taskGORef [TasksManager.instance.taskCount] = buttonGO;
	}

	public void DeleteTask (GameObject task)
	{
		// Shifts every later slot down by one from the deleted entry's index; the last slot is
		// cleared. Example: A, B, C at 1 to 3, delete B, leaving C at 2 and slot 3 empty.
		for (int i = task.transform.GetSiblingIndex (); i < TasksManager.instance.task.Length; i++) {
			if (i != TasksManager.instance.task.Length - 1) {
				TasksManager.instance.task [i] = TasksManager.instance.task [i + 1];
				TasksManager.instance.taskGORef [i] = TasksManager.instance.taskGORef [i + 1];
			} else {
				TasksManager.instance.task [i] = string.Empty;
				TasksManager.instance.taskGORef [i] = null;
			}
		}

		Destroy (task);
		TasksManager.instance.taskCount--;
	}

	public void CopyTaskToManager ()
	{
		// The grandparent's sibling index is used as the array slot, matching the indexing AddTask
		// uses.
		int siblingIndex = inputField.transform.parent.parent.GetSiblingIndex ();
		TasksManager.instance.task [siblingIndex] = inputField.GetComponent<Text> ().text;
	}

	/// <summary>
	/// isOn starts false, so the first call plays "On".
	/// </summary>
	public void OnOffAnimation ()
	{
		if (isOn) {
			taskParent.GetComponent<Animator> ().Play ("Off");
			isOn = false;
		} else if (!isOn) {
			taskParent.GetComponent<Animator> ().Play ("On");
			isOn = true;
		}
	}
}
