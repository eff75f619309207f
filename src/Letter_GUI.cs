/*
 * Fills a text field with the translated letter whose index is global integer 17, or clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class Letter_GUI : MonoBehaviour
{
    public Text letterText;

    private void UpdateLetter()
    {
        // The value must be a valid index into both letterText and letterTextID.
        int letterIndex = GlobalVariables.GetIntegerValue(17);
        string letterToTranslate = LetterManager.instance.letterText[letterIndex];
        letterText.text = TranslationManager.instance.TranslateToAll(letterToTranslate, LetterManager.instance.letterTextID[letterIndex]);

    }

    public void ClearLetterText()
    {
        letterText.text = string.Empty;
    }
}
