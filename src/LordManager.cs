/*
 * Holds a fixed roster of lords as parallel arrays indexed by lord number, so index i in every
 * array describes the same lord. Awake creates a single persistent instance and fills the roster
 * through InitLords, and ClearLordManager resets the per-save flags and then reapplies those
 * defaults. Other code reads instance directly, for example to total allied lords' monthly
 * donations. The translation interface hands out lord names by the same index.
 */
using UnityEngine;
using AC;

public class LordManager : MonoBehaviour, ITranslatable {

	/// <summary>
	/// Length of every per-lord array; InitLords fills indices 0 through 25, so adding a lord there
	/// without raising this throws IndexOutOfRangeException.
	/// </summary>
	public static int MAX_LORDS = 26;
	public static LordManager instance = null;

	public int lordCount;

	// The Lord/NPC name
	public string[] lordName = new string [MAX_LORDS];
	// Last known location
	public string[] lordLocation = new string [MAX_LORDS];
	public string[] lordDescription = new string [MAX_LORDS];
	// If this NPC has been spoken about by others
	public bool[] hasHeardOf = new bool [MAX_LORDS];
	// If the player has met this NPC
	public bool[] isMet = new bool [MAX_LORDS];
	// If this npc is dead
	public bool[] isDead = new bool [MAX_LORDS];
	// Is this NPC and ally to the player
	public bool[] isAllied = new bool [MAX_LORDS];
	// Has the player invited this npc to their castle
	public bool[] isInvited = new bool [MAX_LORDS];
	// Is this npc away
	public bool[] isAway = new bool [MAX_LORDS];
	// Is this npc upset
	public bool[] isUpset = new bool [MAX_LORDS];
	// Alert player that there is news
	public bool[] hasNews = new bool [MAX_LORDS];
	// The Monthly gold donation
	public int[] lordGold = new int [MAX_LORDS];
	// The Monthly supply donation
	public int[] lordSupplies = new int [MAX_LORDS];
	// The Monthly army donation
	public int[] lordArmy = new int [MAX_LORDS];
	// Some lords will have special boons
	public string[] lordSpecial = new string [MAX_LORDS];

	/// <summary>
	/// Translation IDs returned by GetTranslationID; this class never writes to them.
	/// </summary>
	public int[] lordNameID = new int [MAX_LORDS];

	void Awake () {
		// A second copy destroys its own object, so scenes that also contain this component keep
		// the first, already initialised instance across loads.
		if (instance != null) {
			Destroy (gameObject);
		}
		else{
			instance = this;
			DontDestroyOnLoad (gameObject);
			InitLords ();
		}
	}

	/// <summary>
	/// Resets the state flags and special boons for a new game. The loop leaves names, locations,
	/// descriptions and donation amounts alone, and InitLords rewrites only the entries it assigns.
	/// </summary>
	public void ClearLordManager (){
		for (int i =0; i < MAX_LORDS; i++) {
			hasHeardOf[i] = false;
			isMet[i] = false;
			isDead[i] = false;
			isAllied[i] = false;
			isInvited[i] = false;
			isAway[i] = false;
			isUpset[i] = false;
			hasNews[i] = false;
			lordSpecial[i] = string.Empty;
		}

		// Runs after the loop so that the starting flags InitLords sets, such as King Ivo being
		// met and away, replace the cleared values.
		InitLords ();
		return;
	}

	void InitLords(){
		// Index 0 is a placeholder, so real lords start at 1; each block bumps count before
		// writing, which keeps every field of one lord at the same index.
		int count = 0;

		lordName[count] = "empty string";

		//Should always start with king unless editing

		count++;
		lordName[count] = "King Eryk";
		lordLocation[count] = "Grevno";
		lordDescription[count] = "King of Davern.";
		
		count++;
		lordName[count] = "King Talys";
		lordLocation[count] = "Hagos";
		lordDescription[count] = "A former King of Atana. Poisoned at a royal wedding.";
		lordArmy[count] = 3000;
		hasHeardOf[count] = true;
	
		count++;
		lordName[count] = "King Ivo";
		lordDescription[count] = "Young king of Atana.";
		lordArmy[count] = 3000;
		isMet[count] = true;
		isAway[count] = true;

		count++;
		lordName[count] = "Beyran";
		lordLocation[count] = "Radovia";
		lordDescription[count] = "King of Radovia.";

		count++;
		lordName[count] = "King Yedrik";
		lordLocation[count] = "Trawartar";
		lordArmy[count] = 1000;

		count++;
		lordName[count] = "King Fabioun";
		lordLocation[count] = "Pravesk";
		lordArmy[count] = 1000;
		
		count++;
		lordName[count] = "King Varid";
		lordLocation[count] = "Yeles";
		lordArmy[count] = 1000;
		isMet[count] = true;
		
		count++;
		lordName[count] = "Queen Dores";
		lordLocation[count] = "Vern";
		hasHeardOf[count] = true;

		count++;
		lordName[count] = "King Yerog";
		lordLocation[count] = "Rydimsk";
		hasHeardOf[count] = true;

		//Neighbouring Lords
		count++;
		lordName[count] = "Bogdahn";
		lordLocation[count] = "Brunl";
		lordGold[count] = 150;
		lordSupplies[count] = 10;
		lordArmy[count] = 250;
		
		count++;
		lordName[count] = "Castimir";
		lordLocation[count] = "Turma";
		lordGold[count] = 150;
		lordSupplies[count] = 10;
		lordArmy[count] = 250;
		
		count++;
		lordName[count] = "Chrigiel";
		lordLocation[count] = "Lewno";
		lordGold[count] = 150;
		lordSupplies[count] = 10;
		lordArmy[count] = 250;

		count++;
		lordName[count] = "Lady Ilida";
		lordLocation[count] = "Smusk";
		lordGold[count] = 150;
		lordSupplies[count] = 10;
		lordArmy[count] = 250;

		count++;
		lordName[count] = "Lord Jovan";
		lordGold[count] = 5;
		lordSupplies[count] = 0;
		lordArmy[count] = 120;

		count++;
		lordName[count] = "Lady Lena";
		lordLocation[count] = "Denvor";
		lordGold[count] = 4;
		lordSupplies[count] = 5;
		lordArmy[count] = 300;

		count++;
		lordName[count] = "Lord Etton";
		lordLocation[count] = "Branca";
		lordDescription[count] = "Has problems with his neighbour Lurs.";
		lordGold[count] = 6;
		lordSupplies[count] = 0;
		lordArmy[count] = 230;

		count++;
		lordName[count] = "Lord Lurs";
		lordLocation[count] = "Pendle";
		lordGold[count] = 0;
		lordSupplies[count] = 6;
		lordArmy[count] = 200;

		count++;
		lordName[count] = "Noaksy The Dragonslayer";
		lordLocation[count] = "Broina";
		lordGold[count] = 0;
		lordSupplies[count] = 5;
		lordArmy[count] = 180;

		count++;
		lordName[count] = "Pavlichuk";
		lordLocation[count] = "Hyton";
		lordGold[count] = 150;
		lordSupplies[count] = 10;
		lordArmy[count] = 250;
		
		count++;
		lordName[count] = "Sir Friderick";
		lordLocation[count] = "Wietrew";
		lordGold[count] = 4;
		lordSupplies[count] = 2;
		lordArmy[count] = 80;

		count++;
		lordName[count] = "Via Lyt";
		lordLocation[count] = "Nada";
		lordGold[count] = 3;
		lordSupplies[count] = 0;
		lordArmy[count] = 150;

		count++;
		lordName[count] = "Masha";
		lordLocation[count] = "Celutko";
		lordGold[count] = 1;
		lordSupplies[count] = 3;
		lordArmy[count] = 130;

		count++;
		lordName[count] = "Lady Ada";
		lordLocation[count] = string.Empty;
		lordGold[count] = 0;
		lordSupplies[count] = 1;
		lordArmy[count] = 60;
		hasHeardOf[count] = true;


		count++;
		lordName[count] = "Grego";
		lordLocation[count] = string.Empty;
		lordGold[count] = 0;
		lordSupplies[count] = 3;
		lordArmy[count] = 80;

		count++;
		lordName[count] = "Banker";
		lordLocation[count] = string.Empty;
		lordGold[count] = 0;
		lordSupplies[count] = 0;
		lordArmy[count] = 0;

		// count ends at 25 after the Banker, so lordCount is 26, the placeholder plus 25 lords,
		// equal to MAX_LORDS.
		lordCount = count + 1;


	}

	public string GetTranslatableString (int index)
	{
		// Refills the roster first, so the returned name is InitLords' fixed value; this also
		// reapplies its starting flags to the live arrays.
		InitLords ();
		return lordName [index];
	}

	public int GetTranslationID (int index)
	{
		// Reads lordNameID at the same index as the name, so an index outside 0 to 25 throws.
		return lordNameID [index];
	}
}
