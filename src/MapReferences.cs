/*
 * Shared holder of the current map selection, written by ShowLocationPanel and read by the later
 * MapButtons actions.
 */
using UnityEngine;
using AC;

public class MapReferences : MonoBehaviour
{
    public string currentLocation;
    public string currentLord;

    public ActionListAsset currentActionList;

    public GameObject levyCharacter;
    public GameObject locationObject;
}
