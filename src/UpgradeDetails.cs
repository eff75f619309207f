/*
 * Drives one purchasable upgrade toggle in a weekly income panel. Awake shows the first nonzero
 * cost among gold, supplies, army and content, and keeps the matching notification type for
 * sounds. Each public handler does nothing unless this GameObject's Toggle is interactable.
 * Otherwise it adds or removes named transfer entries on panelRef depending on upgradeToggle.isOn,
 * updates global booleans or map menu visibility, and ends with MarkIfBought. MarkIfBought records
 * the state in WeeklyIncomeManager.instance and plays the sound. Buying and undoing mirror each
 * other, so each off branch takes back what its on branch added.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class UpgradeDetails : MonoBehaviour
{
    // Price GameObject + Prefab references

    public WeeklyIncomePanel panelRef;
    /// <summary>
    /// Handlers branch on this toggle's isOn, but their interactable check reads the Toggle on this
    /// GameObject, so the two can be different components depending on how they are assigned.
    /// </summary>
    public Toggle upgradeToggle;
    int currentGold;
    int currentSupplies;
    int currentArmy;
    int currentContent;

    /// <summary>
    /// Must carry an Image component, since Awake fetches it to swap the sprite and resize it, and
    /// fails if it is missing.
    /// </summary>
    public GameObject costIcon;
    public Text valueText;

    /// <summary>
    /// All four costs go unchanged into the purchase transfer, but Awake displays only the first
    /// nonzero one in the order gold, supplies, army, content. For example, with goldCost 0,
    /// suppliesCost 3 and armyCost 2, the panel shows the supplies icon and 3, while both 3 and 2
    /// are passed to AddTransferInstance.
    /// </summary>
    public int goldCost;
    public int suppliesCost;
    public int armyCost;
    public int contentCost;

    public Sprite goldIcon;
    public Sprite suppliesIcon;
    public Sprite armyIcon;
    public Sprite contentIcon;

    int preferredCost;

    /// <summary>
    /// Set in Awake alongside the displayed cost, then cast to int for SoundSystem in MarkIfBought.
    /// If all four costs are zero, no branch assigns it and it keeps the enum's default value.
    /// </summary>
    NotificationPanel.NotificationType audioType;

    /// <summary>
    /// Runs once when the component loads, before any handler, so the costs must already be set on
    /// the component. The else-if chain means a later resource is only considered when every
    /// earlier cost is zero.
    /// </summary>
    private void Awake()
    {
        //Determinar qué icona l'upgrade mostra i fer un SetNativeSize

        //Gold
        if (goldCost != 0)
        {
            costIcon.GetComponent<Image>().sprite = goldIcon;
            valueText.text = goldCost.ToString();
            audioType = NotificationPanel.NotificationType.Gold;
        }

        //Supplies
        else if (suppliesCost != 0)
        {
            costIcon.GetComponent<Image>().sprite = suppliesIcon;
            valueText.text = suppliesCost.ToString();
            audioType = NotificationPanel.NotificationType.Supplies;
        }

        //Army
        else if (armyCost != 0)
        {
            costIcon.GetComponent<Image>().sprite = armyIcon;
            valueText.text = armyCost.ToString();
            audioType = NotificationPanel.NotificationType.Army;
        }

        //Content
        else if (contentCost != 0)
        {
            costIcon.GetComponent<Image>().sprite = contentIcon;
            valueText.text = contentCost.ToString();
            audioType = NotificationPanel.NotificationType.Content;
        }

        // Runs whichever branch was taken. With every cost zero, the Image keeps its current
        // sprite and the text is left untouched, yet the sprite is still resized.
        costIcon.GetComponent<Image>().SetNativeSize();
    }

    /// <summary>
    /// Finds this GameObject's slot by scanning panelRef.upgrades instead of storing an index, and
    /// writes the bought flag to every matching slot. If the object is not in the array, no flag
    /// changes but the sound still plays.
    /// </summary>
    private void MarkIfBought(bool markAsBought)
    {
        // Indexes panelRef.upgrades up to MAX_UPGRADES, so that collection must hold at least that
        // many entries or the loop throws.
        for (int i = 0; i < WeeklyIncomeManager.MAX_UPGRADES; i++)
            if (panelRef.upgrades[i] == gameObject)
                WeeklyIncomeManager.instance.isUpgradeBought[i] = markAsBought;

        // The second argument is the negation of markAsBought, so buying passes false and undoing
        // passes true, always with the resource type picked in Awake.
        SoundSystem.PlayNotification((int) audioType, !markAsBought, true);
    }

    //Pantry&Roof 0
    public void PantryRoof()
    {
        // Guard repeated in every handler: while this Toggle is not interactable, the call changes
        // no transfer, flag or sound, whatever isOn holds.
        if (GetComponent<Toggle>().interactable)
        {
            // Buying swaps entry 0 for entry 1, which carries the upgrade's costs. The undo branch
            // restores entry 0 before removing entry 1, so the two branches mirror each other.
            if (upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[0]);
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[1], goldCost, suppliesCost, armyCost, contentCost, false, true, false);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[0], 0, -5, 0, 0, true, false, false); //Substracts -5 instead of +5 because we want to remove what's added normally on new turns, no what's added for the upgrade.
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[1]);

                MarkIfBought(false);
            }
        }
    }

    //FixMarket 1
    public void FixMarket()
    {
        if (GetComponent<Toggle>().interactable)
        {
            // Buying adds two entries: cost entry 2, and entry 3 with 2 gold and the flags true,
            // false, false instead of the cost entry's false, true, false.
            if (upgradeToggle.isOn)
            {
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[2], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[3], 2, 0, 0, 0, true, false, false);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                // Undo removes both entries by name, whereas PantryRoof and ReapirTheater re-add
                // an earlier entry instead.
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[2]);
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[3]);

                MarkIfBought(false);
            }
        }
    }

    //ReapirTheater 2
    public void ReapirTheater()
    {
        if (GetComponent<Toggle>().interactable)
        {
            // Same swap as PantryRoof, with entries 4 and 5.
            if (upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[4]);
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[5], goldCost, suppliesCost, armyCost, contentCost, false, true, false);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                // Restores entry 4 with -1 content, using the same flag pattern as PantryRoof's
                // restored entry.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[4], 0, 0, 0, -1, true, false, false);
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[5]);

                MarkIfBought(false);
            }
        }
    }

    //BuyFlowers 3
    public void BuyFlowers()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[6], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                // Global boolean 240 follows the toggle: it is set here and cleared in the undo
                // branch, with the third argument true in both calls.
                GlobalVariables.SetBooleanValue(240, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                // The cost entry is removed before boolean 240 is cleared, the same order as the
                // buy branch.
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[6]);
                GlobalVariables.SetBooleanValue(240, false, true);

                MarkIfBought(false);
            }
        }
    }

    //BuyFabric 4
    public void BuyFabric()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Same pattern as BuyFlowers, with entry 7 and global boolean 241.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[7], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(241, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[7]);
                GlobalVariables.SetBooleanValue(241, false, true);

                MarkIfBought(false);
            }
        }
    }

    //HireBand 5
    public void HireBand()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Same pattern again, with entry 8 and global boolean 242.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[8], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(242, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[8]);
                GlobalVariables.SetBooleanValue(242, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Horse stable 6
    public void Stable()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[9], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                // Each name must exactly match an element of the Map menu, since the lookup result
                // is dereferenced directly.
                PlayerMenus.GetElementWithName("Map", "Dark Forest").IsVisible = true;
                PlayerMenus.GetElementWithName("Map", "Missing Delivery").IsVisible = true;
                PlayerMenus.GetElementWithName("Map", "Crops Problem").IsVisible = true;
                PlayerMenus.GetElementWithName("Map", "Hounted House").IsVisible = true;
                PlayerMenus.GetElementWithName("Map", "Sounds in the Forest").IsVisible = true;
                PlayerMenus.GetElementWithName("Map", "Abandoned Wagon").IsVisible = true;
                PlayerMenus.GetElementWithName("Map", "Lost Child").IsVisible = true;

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                // Removes entry 9, then hides the same seven map elements the buy branch showed.
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[9]);
                PlayerMenus.GetElementWithName("Map", "Dark Forest").IsVisible = false;
                PlayerMenus.GetElementWithName("Map", "Missing Delivery").IsVisible = false;
                PlayerMenus.GetElementWithName("Map", "Crops Problem").IsVisible = false;
                PlayerMenus.GetElementWithName("Map", "Hounted House").IsVisible = false;
                PlayerMenus.GetElementWithName("Map", "Sounds in the Forest").IsVisible = false;
                PlayerMenus.GetElementWithName("Map", "Abandoned Wagon").IsVisible = false;
                PlayerMenus.GetElementWithName("Map", "Lost Child").IsVisible = false;

                MarkIfBought(false);
            }
        }
    }

    //TrainingGrounds 7
    public void TrainingGrounds()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[10], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                // Adds a second entry, 11, with 10 army and the flag pattern of FixMarket's entry
                // 3.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[11], 0, 0, 10, 0, true, false, false);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                // Undo removes both entries 10 and 11 by name.
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[10]);
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[11]);

                MarkIfBought(false);
            }
        }
    }

    //CarnivalHunters 8
    public void Carnival()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[12], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                // Entry 13 adds 5 content with flags false, true, false, the pattern the cost
                // entries use.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[13], 0, 0, 0, 5, false, true, false);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                // Undo removes both entries 12 and 13.
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[12]);
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[13]);

                MarkIfBought(false);
            }
        }
    }

    //GeneralBattle1 9
    public void GeneralBattle1()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // From here on, each handler pairs one transfer entry with one global boolean. In
                // the order the handlers appear, entries 14 to 22 map to booleans 110, 108, 109,
                // 113, 111, 112, 116, 118 and 115.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[14], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(110, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[14]);
                GlobalVariables.SetBooleanValue(110, false, true);

                MarkIfBought(false);
            }
        }
    }

    //WitchBattle1 10
    public void WitchBattle1()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 15 and boolean 108 are set together here and cleared together in the undo
                // branch.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[15], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(108, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[15]);
                GlobalVariables.SetBooleanValue(108, false, true);

                MarkIfBought(false);
            }
        }
    }

    //HunterBattle1 11
    public void HunterBattle1()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 16 pairs with boolean 109.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[16], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(109, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[16]);
                GlobalVariables.SetBooleanValue(109, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Gate 12
    public void Gate()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 17 pairs with boolean 113.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[17], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(113, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[17]);
                GlobalVariables.SetBooleanValue(113, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Wall 13
    public void Wall()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 18 pairs with boolean 111.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[18], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(111, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[18]);
                GlobalVariables.SetBooleanValue(111, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Moat 14
    public void Moat()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 19 pairs with boolean 112.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[19], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(112, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[19]);
                GlobalVariables.SetBooleanValue(112, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Balista 15
    public void Balista()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 20 pairs with boolean 116.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[20], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(116, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[20]);
                GlobalVariables.SetBooleanValue(116, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Oil 16
    public void Oil()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 21 pairs with boolean 118.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[21], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(118, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[21]);
                GlobalVariables.SetBooleanValue(118, false, true);

                MarkIfBought(false);
            }
        }
    }

    //Feathers 17
    public void Feathers()
    {
        if (GetComponent<Toggle>().interactable)
        {
            if (upgradeToggle.isOn)
            {
                // Entry 22 pairs with boolean 115, the last pair in the table.
                panelRef.AddTransferInstance(WeeklyIncomeManager.instance.transferName[22], goldCost, suppliesCost, armyCost, contentCost, false, true, false);
                GlobalVariables.SetBooleanValue(115, true, true);

                MarkIfBought(true);
            }

            else if (!upgradeToggle.isOn)
            {
                panelRef.RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[22]);
                GlobalVariables.SetBooleanValue(115, false, true);

                // Writes false to this upgrade's slot and plays the notification with the undo
                // flag set.
                MarkIfBought(false);
            }
        }
    }
}
