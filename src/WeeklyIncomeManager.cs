/*
 * Keeps one persistent ledger of up to 100 recurring transfers across scene loads. The ledger is
 * stored as parallel arrays indexed by slot: title, gold, supplies, army and content amounts, and
 * a temporary flag. A slot is free when its title equals string.Empty. AddTransfer fills the first
 * free slot and RemoveTransfer deletes by title, and both end by recomputing the four weekly
 * totals from every slot. The class also keeps two arrays of twenty upgrade flags and a table of
 * transfer names exposed to Adventure Creator through ITranslatable.
 */
using UnityEngine;
using AC;

/// <summary>
/// Stores the transfers that are added/subtracted to Variables.
/// </summary>
public class WeeklyIncomeManager : MonoBehaviour, ITranslatable
{
    public static WeeklyIncomeManager instance;
    public static int MAX_TRANSFERS = 100;
    public static int MAX_UPGRADES = 20;


    public int transferGOCount;

    public int weeklyGoldTotal;
    public int weeklySuppliesTotal;
    public int weeklyArmyTotal;
    public int weeklyContentTotal;

    public GameObject[] transferGORef = new GameObject[MAX_TRANSFERS];
    public string[] transferTitle = new string[MAX_TRANSFERS];
    public int[] transferGold = new int[MAX_TRANSFERS];
    public int[] transferSupplies = new int[MAX_TRANSFERS];
    public int[] transferArmy = new int[MAX_TRANSFERS];
    public int[] transferContent = new int[MAX_TRANSFERS];
    public bool[] isTemporary = new bool[MAX_TRANSFERS];



    public bool[] isUnlocked = new bool[MAX_UPGRADES];
    public bool[] isUpgradeBought = new bool[MAX_UPGRADES];

    public string[] transferName = new string[MAX_TRANSFERS];
    public int[] transferNameID = new int[MAX_TRANSFERS];

    /// <summary>
    /// Writes the free-slot marker into every title and zeroes every amount, flag and total, which
    /// gives AddTransfer a full set of free slots. transferName and transferNameID are left as they
    /// are.
    /// </summary>
    public void ClearWeeklyIncomeManager()
    {
        for (int i = 0; i < MAX_TRANSFERS; i++)
        {
            transferGORef[i] = null;
            transferGOCount = 0;
            instance.transferTitle[i] = string.Empty;
            instance.transferGold[i] = 0;
            instance.transferSupplies[i] = 0;
            instance.transferArmy[i] = 0;
            instance.transferContent[i] = 0;
            instance.isTemporary[i] = false;
        }

        for (int j = 0; j < MAX_UPGRADES; j++)
        {
            instance.isUpgradeBought[j] = false;
            instance.isUnlocked[j] = false;
        }

        weeklyGoldTotal = 0;
        weeklySuppliesTotal = 0;
        weeklyArmyTotal = 0;
        weeklyContentTotal = 0;
    }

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
            InitTransferNames();
        }
    }

    /// <summary>
    /// Fills indices 0 to 33 with the 34 fixed names in order, and later slots are not written.
    /// Reordering these lines changes the index under which each name is gathered for translation.
    /// </summary>
    public void InitTransferNames()
    {
        int curCount = 0;
        transferName[curCount] = "Broken Pantry Roof"; curCount += 1;
        transferName[curCount] = "Fixed Pantry Roof"; curCount += 1;
        transferName[curCount] = "Fixed Market Stalls"; curCount += 1;
        transferName[curCount] = "New Market Stalls"; curCount += 1;
        transferName[curCount] = "Broken Theater"; curCount += 1;
        transferName[curCount] = "Fixed Theater"; curCount += 1;
        transferName[curCount] = "Flowers for Wedding"; curCount += 1;
        transferName[curCount] = "Fabric Decorations"; curCount += 1;
        transferName[curCount] = "Band Hired"; curCount += 1;
        transferName[curCount] = "Stables"; curCount += 1;
        transferName[curCount] = "Built Training Grounds"; curCount += 1;
        transferName[curCount] = "Training Grounds"; curCount += 1;
        transferName[curCount] = "Carnival Costs"; curCount += 1;
        transferName[curCount] = "Carnival"; curCount += 1;
        transferName[curCount] = "General Prepared for Battle"; curCount += 1;
        transferName[curCount] = "Witch Prepared for Battle"; curCount += 1;
        transferName[curCount] = "Hunter Prepared for Battle"; curCount += 1;
        transferName[curCount] = "Reinforced Gate"; curCount += 1;
        transferName[curCount] = "Reinforced Wall"; curCount += 1;
        transferName[curCount] = "Moat"; curCount += 1;
        transferName[curCount] = "Ballista"; curCount += 1;
        transferName[curCount] = "Oil"; curCount += 1;
        transferName[curCount] = "Mining Equipment"; curCount += 1;
        transferName[curCount] = "Army Upkeep"; curCount += 1;
        transferName[curCount] = "Army Not Fed"; curCount += 1;
        transferName[curCount] = "Taxes"; curCount += 1;
        transferName[curCount] = "Radovian Refugees"; curCount += 1;
        transferName[curCount] = "Twisted Back"; curCount += 1;
        transferName[curCount] = "Spices"; curCount += 1;
        transferName[curCount] = "Tavern Business"; curCount += 1;
        transferName[curCount] = "New Inn"; curCount += 1;
        transferName[curCount] = "Stan - General"; curCount += 1;
        transferName[curCount] = "Bank - Gold Payment"; curCount += 1;
        transferName[curCount] = "Bank - Supplies Payment"; curCount += 1;
    }

    /// <summary>
    /// Takes the first slot whose title is the free-slot marker, so the ledger fills from the front
    /// and the same title can be stored twice. When all 100 slots are taken, the transfer is
    /// dropped with no error, though the totals are still recomputed.
    /// </summary>
    public void AddTransfer(string title, int goldValue = 0, int suppliesValue = 0, int armyValue = 0, int contentValue = 0, bool isTemporary = false)
    {
        for (int i = 0; i < MAX_TRANSFERS; i++)
        {
            if (instance.transferTitle[i] == string.Empty)
            {
                instance.transferTitle[i] = title;
                instance.transferGold[i] = goldValue;
                instance.transferSupplies[i] = suppliesValue;
                instance.transferArmy[i] = armyValue;
                instance.transferContent[i] = contentValue;
                // The flag is only set here, never cleared, so a reused slot keeps the false left
                // there by clearing or by the shift in RemoveTransfer.
                if(isTemporary)
                {
                    instance.isTemporary[i] = true;
                }
                break;
            }
        }
        UpdateWeeklyTotal();
    }

    /// <summary>
    /// Removing shifts all later entries down one so used slots stay contiguous and the last slot
    /// is emptied. Every entry with a matching title is removed; the walk runs from the end so a
    /// shifted entry is never skipped.
    /// </summary>
    public void RemoveTransfer(string title)
    {
        // Worked example: titles [A, B, A, C] with A removed. The walk reaches index 2 first and
        // shifts C into it, giving [A, B, C, empty]. It then reaches index 0 and shifts again,
        // giving [B, C, empty, empty]. A title that is not present changes nothing beyond
        // recomputing the totals.
        for (int i = MAX_TRANSFERS - 1; i >= 0; i--)
        {
            if(instance.transferTitle[i] == title)
            {
                for (int j = i; j < MAX_TRANSFERS; j++)
                {
                    if (j != MAX_TRANSFERS - 1)
                    {
                        instance.transferTitle[j] = transferTitle[j + 1];
                        instance.transferGold[j] = transferGold[j + 1];
                        instance.transferSupplies[j] = transferSupplies[j + 1];
                        instance.transferArmy[j] = transferArmy[j + 1];
                        instance.transferContent[j] = transferContent[j + 1];
                        instance.isTemporary[j] = isTemporary[j + 1];
                    }
                    else
                    {
                        // The last slot has no successor, so it is reset to the free-slot marker
                        // and zeros; repeated removals keep pushing free slots to the end.
                        instance.transferTitle[j] = string.Empty;
                        instance.transferGold[j] = 0;
                        instance.transferSupplies[j] = 0;
                        instance.transferArmy[j] = 0;
                        instance.transferContent[j] = 0;
                        instance.isTemporary[j] = false;
                    }
                }
            }
        }
        UpdateWeeklyTotal();
    }

    /// <summary>
    /// Sums all 100 slots, free ones included, which leaves the result unchanged because free slots
    /// hold zero amounts. With gold entries of 50 and -20 and nothing else, weeklyGoldTotal becomes
    /// 30.
    /// </summary>
    public void UpdateWeeklyTotal()
    {
        weeklyGoldTotal = 0;
        weeklySuppliesTotal = 0;
        weeklyArmyTotal = 0;
        weeklyContentTotal = 0;

        for (int i = 0; i < MAX_TRANSFERS; i++)
        {
            weeklyGoldTotal += transferGold[i];
            weeklySuppliesTotal += transferSupplies[i];
            weeklyArmyTotal += transferArmy[i];
            weeklyContentTotal += transferContent[i];
        }
    }

    /// <summary>
    /// Refills the name table before reading it, so a name is returned even from an instance whose
    /// Awake has not run. An index of 100 or more makes the array access throw.
    /// </summary>
    public string GetTranslatableString(int index)
    {
        InitTransferNames();
        return transferName[index];
    }

    /// <summary>
    /// Returns transferNameID at the same index GetTranslatableString reads, so the two arrays must
    /// stay aligned by index.
    /// </summary>
    public int GetTranslationID(int index)
    {
        return transferNameID[index];
    }
}
