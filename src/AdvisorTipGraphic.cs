using UnityEngine;

/// <summary>
/// Handles the preview of the tip to come.
/// </summary>
public class AdvisorTipGraphic : MonoBehaviour
{
    /// <summary>
    /// Object shown as the tip preview.
    /// </summary>
    public GameObject tipGraphic;
}
