/*
 * Keeps one persistent set of nine display strings and exposes them to Adventure Creator through
 * ITranslatable. Each string is paired with a translation ID field that starts at -1.
 * GetTranslatableString and GetTranslationID map the same index to the same pair, so the two
 * chains must stay in step when a string is added or reordered. TranslateToAll turns a source
 * string and its ID into the text for the language currently selected in Options.
 */
using UnityEngine;
using AC;

/// <summary>
/// Handles the storing of variables and strings that require translation.
/// </summary>
public class TranslationManager : MonoBehaviour, ITranslatable
{
    public static TranslationManager instance;

    /// <summary>
    /// Each string here is the source text. Its paired ID is returned as stored and is passed back
    /// in as lineID when translating.
    /// </summary>
    public string W = "W";
    public int WID = -1;

    public string G = "G";
    public int GID = -1;

    public string S = "S";
    public int SID = -1;

    public string weddingTime = "Time Until the Wedding: ";
    public int weddingTimeID = -1;

    public string battleTime = "Time Until Radovia Comes: ";
    public int battleTimeID = -1;

    public string siegeTime = "Time Until the Siege: ";
    public int siegeTimeID = -1;

    public string typeGeneral = "General";
    public int typeGeneralID = -1;

    public string typeWitch = "Witch";
    public int typeWitchID = -1;

    public string typeHunter = "Hunter";
    public int typeHunterID = -1;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    /// <summary>
    /// Language 0 returns the source text as given. Languages 1 to 9 pass the text, the ID and that
    /// same language number to runtimeLanguages.GetTranslation, so with language 3 the call is
    /// GetTranslation(text, lineID, 3). Any other language number also falls through to the source
    /// text.
    /// </summary>
    public string TranslateToAll(string toTranslate, int lineID)
    {
        if (Options.GetLanguage() == 0)
        {
            return (toTranslate);
        }
        else if (Options.GetLanguage() == 1)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 1));
        }
        else if (Options.GetLanguage() == 2)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 2));
        }
        else if (Options.GetLanguage() == 3)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 3));
        }
        else if (Options.GetLanguage() == 4)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 4));
        }
        else if (Options.GetLanguage() == 5)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 5));
        }
        else if (Options.GetLanguage() == 6)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 6));
        }
        else if (Options.GetLanguage() == 7)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 7));
        }
        else if (Options.GetLanguage() == 8)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 8));
        }
        else if (Options.GetLanguage() == 9)
        {
            return (KickStarter.runtimeLanguages.GetTranslation(toTranslate, lineID, 9));
        }
        return (toTranslate);
    }
    
    /// <summary>
    /// Indices 0 to 7 select W through typeWitch in declaration order. Every other index returns
    /// typeHunter, including 8, negative values and anything larger.
    /// </summary>
    public string GetTranslatableString(int index)
    {
        if (index == 0)
        {
            return W;
        }
        else if (index == 1)
        {
            return G;
        }
        else if (index == 2)
        {
            return S;
        }
        else if (index == 3)
        {
            return weddingTime;
        }
        else if (index == 4)
        {
            return battleTime;
        }
        else if (index == 5)
        {
            return siegeTime;
        }
        else if (index == 6)
        {
            return typeGeneral;
        }
        else if (index == 7)
        {
            return typeWitch;
        }
        return typeHunter;
    }

    /// <summary>
    /// Mirrors GetTranslatableString index for index, so any index outside 0 to 7 returns
    /// typeHunterID.
    /// </summary>
    public int GetTranslationID(int index)
    {
        if (index == 0)
        {
            return WID;
        }
        else if (index == 1)
        {
            return GID;
        }
        else if (index == 2)
        {
            return SID;
        }
        else if (index == 3)
        {
            return weddingTimeID;
        }
        else if (index == 4)
        {
            return battleTimeID;
        }
        else if (index == 5)
        {
            return siegeTimeID;
        }
        else if (index == 6)
        {
            return typeGeneralID;
        }
        else if (index == 7)
        {
            return typeWitchID;
        }
        return typeHunterID;
    }
}
