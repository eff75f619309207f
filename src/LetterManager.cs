/*
 * Persistent singleton holding the fixed texts of the letters the game can deliver, indexed by
 * letter number. Awake keeps the first instance and fills the table. SendLetter starts a delivery:
 * it changes AC globals, spawns the Pigeon character, triggers the PigeonStand animation and
 * stores the chosen number in global 17 for other logic to read. GetTranslatableString refills the
 * table before returning a text, so AC's translation system always sees the texts.
 */
using UnityEngine;
using AC;

public class LetterManager : MonoBehaviour, ITranslatable
{
    public static LetterManager instance;

    /// <summary>
    /// The letter arrays are sized from this value at creation. 17 of the 30 slots are filled, and
    /// the rest hold no text from this code.
    /// </summary>
    public static int MAX_LETTERS = 30;
    public int letterCount;

    /// <summary>
    /// letterHeader and letterSignature are set to empty for every letter, and each text carries
    /// its own greeting and sign-off.
    /// </summary>
    public string[] letterHeader = new string[MAX_LETTERS];
    public string[] letterText = new string[MAX_LETTERS];
    public string[] letterSignature = new string[MAX_LETTERS];
    /// <summary>
    /// Nothing in this class writes letterTextID, so it holds serialized values or 0.
    /// </summary>
    public int[] letterTextID = new int[MAX_LETTERS];

    /// <summary>
    /// Holds the pigeon prefab looked up by the most recent SendLetter call.
    /// </summary>
    private GameObject pigeon;

    void Awake()
    {
        //This makes the Gamemanagers data persist through all scenes in the game
        if (instance != null)
        {
            //Destroy our gameobject and exit
            Destroy(gameObject);
        }
        else
        {
            //Make this our instance
            instance = this;
            //Do Not destroy our gameObject on a scene change
            DontDestroyOnLoad(this.gameObject);
            InitLetters();
        }
    }

    /// <summary>
    /// Writes letters 0 to 16 in order, advancing i after each one, and leaves letterCount at 17.
    /// Paragraphs are separated by \n\n and the sign-off by \n\n\n, so whatever displays a text has
    /// to honour newlines. Inserting an entry shifts every later letter number that callers pass to
    /// SendLetter.
    /// </summary>
    void InitLetters()
    {
        int i = 0;

        letterHeader[i] = string.Empty;
        // Letter 0. The number passed to SendLetter, and stored in global 17, is this array index.
        letterText[i] = "Dear Eryk,\n\nWe have crossed the mountains.\n\nWe will come for what was promised.\n\nFor the Gods have graced us with their strength!\n\n\nBeyran, the King of Radovia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Eryk,\n\nI hear that I'm already too late to marry your daughter.\n\nWe had some struggles, but we will be ready within fourteen weeks. I believe we can explore other options and I hope that you will keep to your promise.\n\n\nBeyran, the King of Radovia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        // Letters 2 to 7, 14 and 15 share the same sender in their sign-off, so searching by
        // signature finds several indices.
        letterText[i] = "Dear Father,\n\nWe have arrived. Atana is nothing like Davern. The vast streets of Hagos expand endlessly, it seems. Asalia would love to get lost in here.\n\nThe journey was tiring, but the views have compensated for everything. Cedani would have made your ears fall off with her questions if she saw the landscapes here. The cliffs and rocks span across the whole of Atana. It all makes you feel very small.\n\nOn top of all these rocks, there lies Hagos, like a nest, looking over everything. Now I understand why they use the griffin as their banner.\n\nI'm really sorry for the last weeks we spent together. Hug Mother for me.\n\n\nYours, Lorsulia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Father,\n\nKing Ivo greatly mourns the loss of his father. The funeral took place as soon as we arrived in Atana. Talys is sorely missed amongst the lords and advisors. Together with King Ivo, we prayed for justice for his father. They say he's in a better place now.\n\nThe journey home helped King Ivo clear his head and he realises that as King of Davern you didn't have anything to do with poisoning his father.\n\nAlthough you and King Ivo didn't part in the friendliest manner, King Ivo wishes to apologise for his words, but says that his advisors forced him to stand by his decision.\n\nKing Ivo wishes to send you support, as his father promised, but his hands are tied until the Royal Trial is concluded. He counts on your quick investigation into the murder, which he believes will prove your innocence.\n\n\nYours, Lorsulia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Father,\n\nMy husband, King Ivo, is very good to me. He has done everything to make me feel at home.\n\nI spend most of my days reading books and learning about Atana. King Ivo wishes me to grow familiar with their traditions.\n\nWe start each day with a prayer, followed by a rich, lavish breakfast. Later I learn more about the history of Atana and its geography.\n\nLast week I met Paloma, the King's mother. She's poorly, but King Ivo says he will continue his father's quest to find a cure for her illness.\n\n\nYours, Lorsulia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Father,\n\nTell Cedani Dusty is fine!\n\nHe was meowing for the first two days of the journey without stopping, so his voice was gone! He gave up after that, and just slept the rest of the way.\n\nUnfortunately, King Ivo is allergic to cats, so we keep him outside our chambers. Not to worry though! I made a little house for him, so he has a cosy place all for himself!\n\nI miss all of you so much! Perhaps you could visit me one day?\n\n\nYours, Lorsulia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        // Letter 6 breaks off mid-word, and the trailing dash belongs to the string itself.
        letterText[i] = "Father,\n\nI don't have time to explain everything.\n\nI know you're not responsible for Talys' death, and I think Ivo knows who poisoned his father.\n\nThe atmosphere here is very tense. Ivo and his advisors are talking behind my back. They wouldn't let me stay with them and always send me back to my chambers...\n\nI've heard Ivo say he has some kind of plan...\n\nI can't wait to se-";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Father!\n\nI've tried sending letters, I've tried to tell you at the wall! Ivo always found a way to stop me from contacting you! You have no idea how happy I was when I heard you'd returned home! With all my heart I thank the spirits they led your way!\n\nI knew about Ivo's plans but I couldn't tell you! Ivo threatened me, if I said a thing then he would not only come for you, but my sisters and mother. He threatened to skin them alive!\n\nIvo is frantic. He is mad! He believes that by getting rid of you he will heal his mother and avenge his father! To hell with him, Atana and his god!\n\nFather, I'm scared... But it will be better this way. I can see now that there is no way out of it for me.\n\nTell Cedani I'm sorry about Dusty. Tell Asalia to follow her heart! And tell mother I love her!\n\n\nDon't hold back. I love you.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        // Letter 8 is two short lines, the second being a dash rule.
        letterText[i] = "Help isn't coming.\n\n---";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        // Letters 9, 13, 14 and 15 contain typographic apostrophes, so the source file must stay
        // in an encoding that keeps them, such as UTF-8.
        letterText[i] = "Eryk, King of Davern,\n\nI thought justice would find you through Radovia’s hands, but I suppose I will need to step in.\n\nYou didn’t think that I would believe your alleged proof that you did not murder my father?Truly, it seems to me that you have sentenced an innocent person to death. How does that make you feel?\n\nI saw through your lies, Eryk. You would not only kill someone for your own wrongdoing, but I see that you also perform evil occult practices. You always have a dirty trick up your sleeve, don’t you, Eryk? I suppose witchcraft is a perfect fit for a deceiver like you.\n\nFalling mountains right where you need them? There’s no explanation for this, other than magic. Is this how you poisoned my father?\n\nMagic like this is dangerous and it must be banished. There’s only one way to set things right - Davern needs to be purged of all witchcraft. Starting from your Throne Room. I will remove all things diabolical from this world.\n\nThe truth will come out, you will pay for your sins.\n\n\nIvo, the King of Atana.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Eryk, King of Davern,\n\nYour daughter, Lorsulia was accused of treason, blasphemy and witchcraft!\n\nLorsulia plotted against her own husband, the King of Atana.\n\nLorsulia committed the act of blasphemy by publicly criticising god's work, the will of the church, and purposefully avoiding participation in ceremonial events.\n\nFinally, Lorsulia of Davern was found guilty of witchcraft: occult rituals and potion brewing. She was also found guilty of helping the enemy by magically letting them win a battle through collapsing the mountains!\n\nNot without great grief, I feel obliged to inform you that after many long debates and attempts to expel the devil out of Lorsulia, it was deemed necessary to ultimately cleanse her body by flame and pray to god to forgive her soul!\n\n\nIvo, the King of Atana.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        // Letter 11 is a public notice, and letter 12 has neither greeting nor sign-off. Their
        // header and signature stay empty like every other entry.
        letterText[i] = "Wanted\n\nAnyone, who sees a witch is called upon to contact the nearest guard post. If such an outpost is unreachable, it is deemed fair to prosecute such individuals personally!\n\nWomen living alone on the outskirts of towns and villages are particularly suspicious. Women with black hair are also more likely to perform evil practices. Also, women who are exceptionally alluring!\n\nAnother sign of a witch is the keeping of pets! Be it a fox, squirrel, or black cat especially.\n\nWitches and any diabolical practices are forbidden and will be met with death by hanging or cleansing fire. Only god can judge them.\n\n\nSigned and ordered by King Ivo, son of Talys, King of Atana!";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "The craft will flourish, no man can stop.\n\nIn the middle of the night we shall meet.\n\nFor the dust spreads fastest in the sandstorm.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Father,\n\nMy love for Maya is very strong and so I decided to run away.\n\nYou made it clear that she is not, and won’t ever be, welcome in Davern.\n\nWe ran away, in hopes of finding a place where we will both feel safe. I’m not sure if that’s possible, but you left me no choice.\n\nYours, Asalia.";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Father,\n\nI couldn’t have taken everything with me.\n\nThe carriage was very heavy already. I have everything I need.\n\nThe castle is very big. I get lost here all the time. How is everything at home?\n\nI miss you all, Lorsulia";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        letterText[i] = "Dear Father,\n\nI haven’t received your reply. I hope everything is alright in Davern. It’s very lonely here.\n\nI miss my sisters. I know no one, and Ivo doesn’t like me wandering around the market by myself.\n\nPlease send me a letter.\n\nYours, Lorsulia";
        letterSignature[i] = string.Empty;
        i++;

        letterHeader[i] = string.Empty;
        // Letter 16 is the last one filled; i reaches 17 after it and becomes letterCount.
        letterText[i] = "Dear King of Davern,\n\nThe Western woods near Branca are not uninvolved in your troubles.\n\nAn uncommon object can lead you to the sinner.\n\nBe quick.\n\nYours sincerely";
        letterSignature[i] = string.Empty;
        i++;



        letterCount = i;
    }

    /// <summary>
    /// Sets global bools 16 and 18 first, then spawns the Pigeon prefab at a fixed spot and fires
    /// the PigeonStand trigger. The letter number is written to global int 17 last. letterNumber is
    /// not checked against letterCount here.
    /// </summary>
    public void SendLetter(int letterNumber)
    {
        GlobalVariables.SetBooleanValue(16, false);
        GlobalVariables.SetBooleanValue(18, true);

        pigeon = ObjectReferences.instance.allCharacters["Pigeon"];
        Quaternion pigeonQuaternion = new Quaternion();
        Vector3 position = new Vector3(-0.72f, 0.46f, 0f);
        GameObject pigeonFlyIn = Instantiate(pigeon, position, pigeonQuaternion);

        // Needs an active object named PigeonStand with an Animator in the current scene. If there
        // is none, Find returns null and the next line throws after globals 16 and 18 have changed
        // but before 17 is written.
        GameObject pigeonStand = GameObject.Find("PigeonStand");
        pigeonStand.GetComponent<Animator>().SetTrigger("pigeonFlyIn");
        GlobalVariables.SetIntegerValue(17, letterNumber);
    }

    /// <summary>
    /// Calls InitLetters on every request so the text is present, which also resets letterCount to
    /// 17. Indices 17 to 29 get no text from this code, and 30 or more throws
    /// IndexOutOfRangeException.
    /// </summary>
    public string GetTranslatableString(int index)
    {
        InitLetters();
        return letterText[index];
    }

    /// <summary>
    /// Nothing in this class writes letterTextID, so this returns the serialized value or 0.
    /// </summary>
    public int GetTranslationID(int index)
    {
        return letterTextID[index];
    }
}
