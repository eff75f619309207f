/*
 * Shows one child at a time: NextChild hides all children, adds the step to the index, wraps a
 * negative result to the last child and larger ones by modulo, then activates that child.
 */
using UnityEngine;

public class ChildObjectBrowser : MonoBehaviour
{
	private int childIndex;

	public void NextChild(int next)
	{
		DisableAll();
		childIndex += next;

		if (childIndex < 0)
		{
			childIndex = transform.childCount - 1;
		}
		else
		{
			childIndex %= transform.childCount;
		}

		EnableChild(childIndex);
	}

	private void EnableChild(int index)
	{
		transform.GetChild(index).gameObject.SetActive(true);
	}

	private void DisableAll()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
