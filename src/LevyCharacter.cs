/*
 * Marks a map location button as a levy and holds its character object.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class LevyCharacter : MonoBehaviour
{
    public GameObject levyCharacter;
}
