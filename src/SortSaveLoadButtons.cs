/*
 * Holds eight load-button references set on the component; SortButtons does nothing when called.
 */
using UnityEngine;

public class SortSaveLoadButtons : MonoBehaviour
{
	public GameObject[] loadButtons = new GameObject[8];

	public void SortButtons ()
	{
	}
}
