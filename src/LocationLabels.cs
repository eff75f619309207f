/*
 * Holds one label per location, sized by the location count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationLabels : MonoBehaviour
{
    public Text[] locationText = new Text[LocationManager.MAX_LOCATIONS];

    // Use this for initialization
    void Start()
    {

    }
}
