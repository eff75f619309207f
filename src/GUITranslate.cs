using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a UI Text label in the selected language, with the source text registered for AC
/// translation.
/// </summary>
public class GUITranslate : MonoBehaviour, AC.ITranslatable
{
    public string originalText;
    public int labelID = -1;
    public Text GUILabel;

    // Update is called once per frame
    public void Update()
    {
        // Language 0 shows the source text stored in originalText.
        if(AC.Options.GetLanguage() == 0)
        {
            GUILabel.text = originalText;
        }
        else
        {
            // Translates the source text each frame, so a language without the line shows the source text.
            GUILabel.text = TranslationManager.instance.TranslateToAll(originalText, labelID);
           
        }
    }
    public string GetTranslatableString(int index)
    {
        // AC collects the label text here and it is also stored as the source text for language 0.
        originalText = GUILabel.text;
        return GUILabel.text;
    }

    public int GetTranslationID(int index)
    {
        return labelID;
    }
}
