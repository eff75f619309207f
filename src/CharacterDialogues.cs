using UnityEngine;
using AC;

/// <summary>
/// Holds the ActionListAssets that will be played by a character.
/// </summary>
public class CharacterDialogues : MonoBehaviour
{
    /// <summary>
    /// script-driven petitions.
    /// </summary>
    public ActionListAsset[] characterDialogue;

    /// <summary>
    /// agent quests.
    /// </summary>
    public ActionListAsset[] agentDialogue;

    /// <summary>
    /// manually-added troops.
    /// </summary>
    public ActionListAsset levyDialogue;
}
