/*
 * Exercises resource changes, tax, weekly transfers and the weekly income panel by running actions
 * through Host.Run and clicking the panel's controls. It then checks the integer globals and
 * WeeklyIncomeManager's parallel transfer arrays. The constructor rebuilds the scene, resets the
 * managers and builds a WeeklyIncomePanel whose fields point at freshly created UI, including one
 * upgrade object per name in handlers. Set writes id/value pairs into the globals and G reads them
 * back. Titles reads the manager's transfer list, Rows the panel's displayed rows, and
 * Notifications the shown notification texts after time has advanced.
 */
using System;
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using RT = QuestManager.ResourceType;
using L = AC.AffectResource.Level;
using D = AC.AffectResource.AddRemove;

public class ResourceJobsTests
{
    /// <summary>
    /// UpgradeDetails method names in the order of panel.upgrades. BuildPanel binds entry i to
    /// upgrade i's toggle, so index 1 runs FixMarket, and 9 and 10 run the first two battles.
    /// CreateDelegate throws ArgumentException for a name with no matching method.
    /// </summary>
    static readonly string[] handlers = { "PantryRoof", "FixMarket", "ReapirTheater", "BuyFlowers", "BuyFabric", "HireBand",
        "Stable", "TrainingGrounds", "Carnival", "GeneralBattle1", "WitchBattle1", "HunterBattle1" };
    readonly WeeklyIncomeManager weekly;
    readonly WeeklyIncomePanel panel;

    public ResourceJobsTests()
    {
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
        weekly = WeeklyIncomeManager.instance;
        panel = BuildPanel();
    }

    /// <summary>
    /// Adds component T to a new child of parent with the given name.
    /// </summary>
    static T Ui<T>(GameObject parent, string name) where T : Component => Host.Child(parent, name).AddComponent<T>();

    /// <summary>The weekly income screen with the objects its public fields point at.</summary>
    static WeeklyIncomePanel BuildPanel()
    {
        // All the panel's objects hang under WeeklyIncomeCode.
        GameObject root = new GameObject("WeeklyIncomeCode");
        var p = root.AddComponent<WeeklyIncomePanel>();
        // Child order matters: Rows reads child 0 as the title, and the upkeep check reads child 1
        // as gold and child 2 as supplies.
        p.transferPrefab = StandIn.Prefab("Transfer");
        foreach (string n in new[] { "Title", "Gold", "Supplies", "Army", "Content" })
            Ui<Text>(p.transferPrefab, n);
        p.transferParentPanel = Host.Child(root, "Transfers");
        p.goldTotalLabel = Ui<Text>(root, "GoldTotal");
        p.suppliesTotalLabel = Ui<Text>(root, "SuppliesTotal");
        p.armyTotalLabel = Ui<Text>(root, "ArmyTotal");
        p.contentTotalLabel = Ui<Text>(root, "ContentTotal");
        p.remainingTime = Ui<Text>(root, "RemainingTime");
        p.remainingTimeGO = p.remainingTime.gameObject;

        p.agentPaymentPrefab = StandIn.Prefab("AgentPayment");
        var gui = p.agentPaymentPrefab.AddComponent<AgentPaymentGUI>();
        gui.agentToggle = p.agentPaymentPrefab.AddComponent<Toggle>();
        // Each spawned payment row's toggle starts off, and clicking it calls PayAgentToggle on
        // that row, as the payment test shows.
        gui.agentToggle.isOn = false;
        gui.agentToggle.onValueChanged.AddPersistentListener(gui, nameof(AgentPaymentGUI.PayAgentToggle));
        gui.agentName = Ui<Text>(p.agentPaymentPrefab, "Name");
        gui.agentCost = Ui<Text>(p.agentPaymentPrefab, "Cost");
        gui.agentIcon = Ui<Image>(p.agentPaymentPrefab, "Icon");
        // Named sprites let the payment test check which icon an agent row was given.
        gui.goldIcon = new Sprite { name = "gold" };
        gui.generalIcon = new Sprite { name = "general" };
        p.agentsSection = Host.Child(root, "Agents");
        p.agentPaymentParent = Host.Child(p.agentsSection, "Payments").transform;

        p.armyUpkeepSection = Host.Child(root, "Army");
        p.armyToggle = Ui<Toggle>(p.armyUpkeepSection, "ArmyToggle");
        // Starts off; every change calls UpdateArmyUpkeep, which swaps the upkeep transfer for the
        // Army Not Fed penalty and back.
        p.armyToggle.isOn = false;
        p.armyToggle.onValueChanged.AddListener(_ => p.UpdateArmyUpkeep());
        p.armyCostLabel = Ui<Text>(p.armyUpkeepSection, "Cost");
        p.armyGoalLabel = Ui<Text>(p.armyUpkeepSection, "Goal");
        p.armyMax = Ui<Image>(p.armyUpkeepSection, "Max");
        p.armyCurrent = Ui<Image>(p.armyUpkeepSection, "Current");

        p.resourcesSavingSection = Host.Child(root, "Saving");
        p.supplyCostLabel = Ui<Text>(p.resourcesSavingSection, "Saved");
        p.supplyBarMax = Ui<Image>(p.resourcesSavingSection, "Max");
        p.supplyBarCurrent = Ui<Image>(p.resourcesSavingSection, "Current");

        // Creates one hidden upgrade per handler name, each costing -20 gold; refreshing shows the
        // unlocked ones.
        for (int i = 0; i < handlers.Length; i++)
        {
            GameObject go = Host.Child(root, "Upgrade " + i);
            go.SetActive(false);
            var d = go.AddComponent<UpgradeDetails>();
            d.panelRef = p;
            d.upgradeToggle = go.AddComponent<Toggle>();
            d.costIcon = Host.Child(go, "Icon");
            d.costIcon.AddComponent<Image>();
            d.valueText = Ui<Text>(go, "Value");
            d.goldCost = -20;
            // Binds the named method on this UpgradeDetails. The toggle's bool is dropped, so the
            // handler runs on every change, on or off.
            var handler = (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), d, handlers[i]);
            d.upgradeToggle.onValueChanged.AddListener(_ => handler());
            p.upgrades[i] = go;
        }
        return p;
    }

    /// <summary>
    /// Fills the first entries.Length slots of the type, level and direction arrays; toAffect tells
    /// the action how many slots are in use.
    /// </summary>
    static AffectResource Affect(params (RT type, L level, D dir)[] entries)
    {
        var a = new AffectResource { toAffect = entries.Length };
        for (int i = 0; i < entries.Length; i++)
            (a.resourceType[i], a.selectLevel[i], a.addRemove[i]) = entries[i];
        return a;
    }

    /// <summary>
    /// Takes id, value pairs: Set(1, 20, 2, 10) puts 20 in integer 1 and 10 in integer 2. An odd
    /// count throws on the last id.
    /// </summary>
    static void Set(params int[] idValues)
    {
        for (int i = 0; i < idValues.Length; i += 2)
            GlobalVariables.SetIntegerValue(idValues[i], idValues[i + 1]);
    }

    static int G(int id) => GlobalVariables.GetIntegerValue(id);

    /// <summary>
    /// Advances five 1.1 s frames so all queued notifications have appeared. It then reads each
    /// one's text at child 0 → 1, newest first.
    /// </summary>
    static string[] Notifications()
    {
        StandIn.Frames(5, 1.1f);
        Transform parent = GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().notificationParentPanel.transform;
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text).ToArray();
    }

    /// <summary>
    /// Title text of each displayed transfer row, in sibling order.
    /// </summary>
    string[] Rows()
    {
        Transform parent = panel.transferParentPanel.transform;
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetChild(0).GetComponent<Text>().text).ToArray();
    }

    /// <summary>
    /// Transfer titles in use; the first empty title marks the end of the list.
    /// </summary>
    string[] Titles() => weekly.transferTitle.TakeWhile(t => t != "").ToArray();

    /// <summary>
    /// With the level values set, gold 20 loses 7 at Level2, supplies 10 gain 4 at Level3, army 5
    /// loses 5 at Level1, and content 3 gains 5 at Level10. Boolean 7 is set, the following
    /// UnlockUpgrade runs, and the four notifications show newest first with no dialogue.
    /// </summary>
    [Fact]
    public void AffectResourceAppliesLevelledChangesAndNotifies()
    {
        ObjectReferences.instance.SetLevelValues();
        Set(1, 20, 2, 10, 3, 5, 4, 3);

        Host.Run(Affect((RT.Gold, L.Level2, D.Remove), (RT.Supplies, L.Level3, D.Add), (RT.Army, L.Level1, D.Remove), (RT.Content, L.Level10, D.Add)),
            new UnlockUpgrade { upgradeToUnlock = 2 });

        Assert.Equal(new[] { 13, 14, 0, 8 }, new[] { G(1), G(2), G(3), G(4) });
        Assert.True(GlobalVariables.GetBooleanValue(7));
        Assert.True(weekly.isUnlocked[2]);
        Assert.Equal(new[] { "+5", "-5", "+4", "-7" }, Notifications());
        Assert.Empty(KickStarter.dialog.lines);

        // One entry in use leaves the other slots out, even one left over from a longer list;
        // two entries on gold add up.
        Set(1, 20, 3, 0);
        // Slot 1 is given army data, but toAffect is 1, so that slot is skipped and army stays 0.
        AffectResource one = Affect((RT.Gold, L.Level1, D.Add));
        (one.resourceType[1], one.levelValue[1]) = (RT.Army, 50);
        Host.Run(one);
        Assert.Equal((20 + G(196), 0), (G(1), G(3)));
        // Gold 100 less the Level1 and Level2 removal values held in integers 191 and 192.
        Set(1, 100);
        Host.Run(Affect((RT.Gold, L.Level1, D.Remove), (RT.Gold, L.Level2, D.Remove)));
        Assert.Equal(100 - G(191) - G(192), G(1));
    }

    /// <summary>
    /// Setting integers 191 to 267 to their own ids makes each levelValue read equal the id it came
    /// from. Levels 0–4 read the first five-id table, 5–9 the second, and 10–14 read 206–210, so
    /// gold removal at level 5 reads 243.
    /// </summary>
    [Fact]
    public void AffectResourceReadsEachLevelFromItsTable()
    {
        for (int id = 191; id <= 267; id++)
            GlobalVariables.SetIntegerValue(id, id);
        Set(1, 100000, 2, 100000);
        int[] Ids(int a, int b) => Enumerable.Range(a, 5).Concat(Enumerable.Range(b, 5)).Concat(Enumerable.Range(206, 5)).ToArray();
        var tables = new (RT type, D dir, int[] ids)[]
        {
            (RT.Gold, D.Remove, Ids(191, 243)), (RT.Supplies, D.Remove, Ids(191, 243)), (RT.Army, D.Add, Ids(196, 248)),
            (RT.Gold, D.Add, Ids(196, 248)), (RT.Content, D.Remove, Ids(201, 253)), (RT.Content, D.Add, Ids(258, 263)),
        };
        foreach (var (type, dir, ids) in tables)
        {
            int[] read = Enumerable.Range(0, 15).Select(level =>
            {
                AffectResource a = Affect((type, (L)level, dir));
                Host.Run(a);
                return a.levelValue[0];
            }).ToArray();
            Assert.Equal(ids, read);
        }
    }

    /// <summary>
    /// With gold 100 and supplies 3, the Level2 supplies removal can't be paid. Nothing changes,
    /// boolean 7 stays false, UnlockUpgrade 4 doesn't run, the advisor line is spoken and no
    /// notification appears.
    /// </summary>
    [Fact]
    public void AffectResourceRefusesWhenShortAndStopsTheList()
    {
        ObjectReferences.instance.SetLevelValues();
        Set(1, 100, 2, 3, 3, 40);

        Host.Run(Affect((RT.Gold, L.Level1, D.Remove), (RT.Supplies, L.Level2, D.Remove), (RT.Army, L.Level1, D.Add)),
            new UnlockUpgrade { upgradeToUnlock = 4 });

        Assert.False(GlobalVariables.GetBooleanValue(7));
        Assert.Equal(new[] { 100, 3, 40 }, new[] { G(1), G(2), G(3) });
        Assert.False(weekly.isUnlocked[4]);
        Assert.Equal(new[] { "Advisor: We don't have enough resources, Your Grace!" }, KickStarter.dialog.lines);
        Assert.Empty(Notifications());

        // A later gold entry does not make an unaffordable removal affordable.
        Set(1, G(195) - 1);
        // Integer 195 is the Level5 gold removal, so gold one short of it is refused.
        Host.Run(Affect((RT.Gold, L.Level5, D.Remove), (RT.Gold, L.Level1, D.Add)));
        Assert.False(GlobalVariables.GetBooleanValue(7));
        Assert.Equal(G(195) - 1, G(1));

        // With boolean 104 set, the refusal line is spoken by the player instead of the advisor.
        GlobalVariables.SetBooleanValue(104, true);
        Host.Run(Affect((RT.Supplies, L.Level1, D.Remove)));
        Assert.Equal("Player: I don't think there's enough resources...", KickStarter.dialog.lines.Last());

        // Adding supplies is affordable: 3 becomes 4, boolean 7 is set and upgrade 4 unlocks.
        Host.Run(Affect((RT.Supplies, L.Level1, D.Add)), new UnlockUpgrade { upgradeToUnlock = 4 });
        Assert.True(GlobalVariables.GetBooleanValue(7));
        Assert.True(weekly.isUnlocked[4]);
        Assert.Equal(4, G(2));
    }

    /// <summary>
    /// Contentment 12 gives a tax of 3: gold goes from 40 to 43 and supplies from 7 to 10. Integers
    /// 8 and 9 each record 3, and one notification shows per resource.
    /// </summary>
    [Fact]
    public void CalculateTaxAddsTaxByContentment()
    {
        Set(1, 40, 2, 7, 4, 12);
        Host.Run(new CalculateTax { calculateGold = true, calculateSupplies = true });
        Assert.Equal(new[] { 43, 10, 3, 3 }, new[] { G(1), G(2), G(8), G(9) });
        Assert.Equal(new[] { "+3", "+3" }, Notifications());
    }

    /// <summary>
    /// Tax is 1 below contentment 10, 3 from 10 to 24, and 5 from 25 up; negative contentment still
    /// gives 1. Integer 66 records the gold tax, and supplies stay 0 when only gold is calculated.
    /// </summary>
    [Fact]
    public void CalculateTaxBands()
    {
        foreach (var (content, tax) in new[] { (-5, 1), (9, 1), (10, 3), (24, 3), (25, 5), (90, 5) })
        {
            Set(1, 0, 2, 0, 4, content);
            Host.Run(new CalculateTax { calculateGold = true });
            Assert.Equal((tax, tax, 0), (G(1), G(66), G(2)));
        }
    }

    /// <summary>
    /// Add actions sum into the weekly totals: gold 5 + 3 = 8, supplies -2, content 1. Removing
    /// Spices takes its values back out. A second New Inn, added and then removed in one list,
    /// leaves no transfers and gold 0.
    /// </summary>
    [Fact]
    public void AddTransferActionsAddAndRemoveWeeklyTransfers()
    {
        Host.Run(new AddTransfer { transferType = AddTransfer.TransferType.Add, transferTitle = "Spices", goldValue = 5, suppliesValue = -2 },
            new AddTransfer { transferType = AddTransfer.TransferType.Add, transferTitle = "New Inn", goldValue = 3, contentValue = 1 });
        Assert.Equal((8, -2, 1), (weekly.weeklyGoldTotal, weekly.weeklySuppliesTotal, weekly.weeklyContentTotal));

        Host.Run(new AddTransfer { transferType = AddTransfer.TransferType.Remove, transferTitle = "Spices" });
        Assert.Equal(new[] { "New Inn" }, Titles());
        Assert.Equal((3, 0, 1), (weekly.weeklyGoldTotal, weekly.weeklySuppliesTotal, weekly.weeklyContentTotal));

        Host.Run(new AddTransfer { transferType = AddTransfer.TransferType.Add, transferTitle = "New Inn", goldValue = 3 },
            new AddTransfer { transferType = AddTransfer.TransferType.Remove, transferTitle = "New Inn" });
        Assert.Empty(Titles());
        Assert.Equal(0, weekly.weeklyGoldTotal);
    }

    /// <summary>
    /// Removing B moves C and D down one slot with all their values and the temporary flag, and
    /// zeroes the freed slot; gold is 1 + 4 + 8 = 13. Removing A then drops every transfer titled
    /// A, the original 1 and the new 16, so gold goes from 29 to 12.
    /// </summary>
    [Fact]
    public void RemoveTransferShiftsLaterTransfersDown()
    {
        weekly.AddTransfer("A", 1);
        weekly.AddTransfer("B", 2);
        weekly.AddTransfer("C", 4, 5, 6, 7, true);
        weekly.AddTransfer("D", 8);

        weekly.RemoveTransfer("B");
        Assert.Equal(new[] { "A", "C", "D" }, Titles());
        Assert.Equal((4, 5, 6, 7, true), (weekly.transferGold[1], weekly.transferSupplies[1], weekly.transferArmy[1], weekly.transferContent[1], weekly.isTemporary[1]));
        Assert.Equal((8, false, 0), (weekly.transferGold[2], weekly.isTemporary[2], weekly.transferGold[3]));
        Assert.Equal((13, 5), (weekly.weeklyGoldTotal, weekly.weeklySuppliesTotal));

        weekly.AddTransfer("A", 16);
        weekly.RemoveTransfer("A");
        Assert.Equal(new[] { "C", "D" }, Titles());
        Assert.Equal(12, weekly.weeklyGoldTotal);
    }

    /// <summary>
    /// Week 20 with gold 50, supplies 30 and contentment 10: Taxes becomes 8 gold and 5 supplies,
    /// Army Upkeep costs 7 supplies, and Stan's pay costs 9 gold. The totals read 50 + 8 - 9 = 49
    /// and 30 + 5 - 7 = 28. Confirming writes the totals, keeps only the non-temporary Taxes
    /// transfer and, after a frame, clears the rows and payments.
    /// </summary>
    [Fact]
    public void WeeklyPanelShowsTheWeekAndConfirmCommitsIt()
    {
        Set(0, 20, 1, 50, 2, 30, 3, 250, 4, 10, 293, 500);
        weekly.AddTransfer("Taxes");
        Button confirm = Ui<Button>(panel.gameObject, "Confirm");
        confirm.onClick.AddListener(panel.ConfirmWeeklyIncome);

        panel.RefreshTransferPanel();

        Assert.Equal((true, true, false), (panel.agentsSection.activeSelf, panel.armyUpkeepSection.activeSelf, panel.resourcesSavingSection.activeSelf));
        Assert.Equal("Time Until Radovia Comes:  9W", panel.remainingTime.text);
        Assert.Equal((8, 5), (weekly.transferGold[0], weekly.transferSupplies[0]));
        Assert.Equal(new[] { "Army Upkeep", "Stan - General", "Taxes" }, Rows());
        // The upkeep row shows -7 in its supplies child and hides its gold child.
        Transform upkeep = panel.transferParentPanel.transform.GetChild(0);
        Assert.Equal("-7", upkeep.GetChild(2).GetComponent<Text>().text);
        Assert.False(upkeep.GetChild(1).gameObject.activeSelf);
        AgentPaymentGUI stan = panel.agentPaymentParent.GetChild(0).GetComponent<AgentPaymentGUI>();
        Assert.Equal(("Stan - General", "9"), (stan.agentName.text, stan.agentCost.text));
        Assert.Equal(("49", "28", "250", "10"), (panel.goldTotalLabel.text, panel.suppliesTotalLabel.text, panel.armyTotalLabel.text, panel.contentTotalLabel.text));

        Pointer.Click(confirm.gameObject);
        StandIn.Frame();

        Assert.Equal(new[] { 49, 28, 250, 10 }, new[] { G(1), G(2), G(3), G(4) });
        Assert.Equal(new[] { "Taxes" }, Titles());
        Assert.Empty(Rows());
        Assert.Equal(0, panel.agentPaymentParent.childCount);
        Assert.Empty(StandIn.exceptions);
    }

    /// <summary>
    /// For each week step, checks which sections and which countdown text show, and which temporary
    /// transfers the refresh adds. Turning the panel off and advancing a frame clears them before
    /// the next step.
    /// </summary>
    [Fact]
    public void WeeklyPanelSectionsAndTimeLeftFollowTheWeek()
    {
        var weeks = new (int step, bool agents, bool army, bool saving, string time)[]
        {
            (3, false, false, false, null), (4, false, false, false, "Time Until the Wedding:  4W"), (8, false, false, false, "Time Until the Wedding:  0W"),
            (9, true, false, false, null), (10, true, true, false, null), (15, true, true, false, "Time Until Radovia Comes:  14W"),
            (28, false, true, false, "Time Until Radovia Comes:  1W"), (30, true, true, false, null), (31, true, true, true, "Time Until the Siege:  19W"),
        };
        foreach (var w in weeks)
        {
            Set(0, w.step);
            panel.RefreshTransferPanel();
            Assert.Equal((w.step, w.agents, w.army, w.saving, w.time != null),
                (w.step, panel.agentsSection.activeSelf, panel.armyUpkeepSection.activeSelf, panel.resourcesSavingSection.activeSelf, panel.remainingTimeGO.activeSelf));
            if (w.time != null)
                Assert.Equal(w.time, panel.remainingTime.text);
            // Stan is paid from week 9 except in week 28. Army Upkeep appears from week 10 and is
            // listed after his pay.
            bool paid = w.step > 8 && w.step != 28;
            Assert.Equal(paid ? 1 : 0, panel.agentPaymentParent.childCount);
            Assert.Equal(new[] { "Stan - General", "Army Upkeep" }.Where((t, i) => i == 0 ? paid : w.army), Titles());

            panel.TurnOffWeeklyPanel();
            StandIn.Frame();
            Assert.Empty(Titles());
            Assert.Empty(Rows());
        }
        Assert.Empty(StandIn.exceptions);
    }

    /// <summary>
    /// Both Taxes transfers, at slots 0 and 2, are recalculated, while Spices at slot 1 keeps its
    /// gold of 1. Contentment of 0 or less gives nothing, 30 gives 14 gold and 11 supplies, and
    /// from 60 up the tax stays at 23 and 18.
    /// </summary>
    [Fact]
    public void WeeklyTaxFollowsContentmentTable()
    {
        weekly.AddTransfer("Taxes");
        weekly.AddTransfer("Spices", 1, 1);
        weekly.AddTransfer("Taxes");
        foreach (var (content, gold, supplies) in new[] { (-3, 0, 0), (0, 0, 0), (1, 5, 1), (10, 8, 5), (29, 13, 9), (30, 14, 11), (59, 22, 18), (60, 23, 18), (500, 23, 18) })
        {
            Set(4, content);
            panel.CalculateTax();
            Assert.Equal((content, gold, supplies, gold, supplies, 1), (content, weekly.transferGold[0], weekly.transferSupplies[0], weekly.transferGold[2], weekly.transferSupplies[2], weekly.transferGold[1]));
        }
    }

    /// <summary>
    /// Unlocking upgrade 1 shows only that upgrade, with its -20 cost. Clicking its toggle buys it
    /// and adds two transfers, the first temporary, and gold falls from 91 (100 less Stan's 9) to
    /// 73. Clicking again removes both.
    /// </summary>
    [Fact]
    public void UnlockedUpgradeIsBoughtAndUndoneThroughItsToggle()
    {
        Set(0, 10, 1, 100);
        Host.Run(new UnlockUpgrade { upgradeToUnlock = 1 });
        panel.RefreshTransferPanel();
        GameObject market = panel.upgrades[1];
        Assert.Equal((true, false, "-20"), (market.activeSelf, panel.upgrades[0].activeSelf, market.GetComponent<UpgradeDetails>().valueText.text));

        Pointer.Click(market);
        Assert.True(weekly.isUpgradeBought[1]);
        Assert.Equal(new[] { "Stan - General", "Army Upkeep", "Fixed Market Stalls", "New Market Stalls" }, Titles());
        Assert.Equal((true, true, false), (weekly.isTemporary[1], weekly.isTemporary[2], weekly.isTemporary[3]));
        Assert.Equal("73", panel.goldTotalLabel.text);

        Pointer.Click(market);
        Assert.False(weekly.isUpgradeBought[1]);
        Assert.Equal(new[] { "Stan - General", "Army Upkeep" }, Titles());
        Assert.Equal("91", panel.goldTotalLabel.text);
    }

    /// <summary>
    /// At week 9 upgrades 0 and 3 are locked and hidden while upgrade 1 stays. At week 30, bought
    /// upgrade 9 is unbought, hidden and turned off; 9 and 10 can't be toggled; 10 is locked; 1
    /// stays unlocked; and boolean 110 is false.
    /// </summary>
    [Fact]
    public void UpgradesAreRetiredAtWeeks9And30()
    {
        foreach (int i in new[] { 0, 1, 3, 9, 10 })
            weekly.isUnlocked[i] = true;
        weekly.isUpgradeBought[0] = weekly.isUpgradeBought[9] = true;

        Set(0, 9);
        panel.RefreshTransferPanel();
        Assert.Equal((false, false, true, false, false), (weekly.isUnlocked[0], panel.upgrades[0].activeSelf, panel.upgrades[1].activeSelf, weekly.isUnlocked[3], panel.upgrades[3].activeSelf));
        panel.TurnOffWeeklyPanel();

        Set(0, 30);
        panel.RefreshTransferPanel();
        Toggle t9 = panel.upgrades[9].GetComponent<Toggle>(), t10 = panel.upgrades[10].GetComponent<Toggle>();
        Assert.Equal((false, false, false, false, false), (weekly.isUpgradeBought[9], panel.upgrades[9].activeSelf, t9.isOn, t9.interactable, t10.interactable));
        Assert.Equal((false, true, true), (weekly.isUnlocked[10], weekly.isUnlocked[1], panel.upgrades[1].activeSelf));
        Assert.False(GlobalVariables.GetBooleanValue(110));
    }

    /// <summary>
    /// Stan, agent 2, is away with backIn -1. Agent 3 is hired but back in 3 weeks, so his row
    /// shows "3W" with the general icon and can't be toggled. The first click on Stan's row stops
    /// his pay and leaves him unavailable. The second restores both and re-adds his temporary -9
    /// transfer after Army Upkeep, so gold reads 50 - 9 = 41.
    /// </summary>
    [Fact]
    public void AgentPaymentToggleStopsAndResumesPay()
    {
        AgentManager agents = AgentManager.instance;
        agents.backIn[2] = -1;
        agents.isAvailable[2] = false;
        agents.isHired[3] = true;
        agents.backIn[3] = 3;
        Set(0, 10, 1, 50);
        panel.RefreshTransferPanel();
        Toggle stan = panel.agentPaymentParent.GetChild(0).GetComponent<Toggle>();
        Toggle rado = panel.agentPaymentParent.GetChild(1).GetComponent<Toggle>();
        AgentPaymentGUI radoGui = rado.GetComponent<AgentPaymentGUI>();
        Assert.Equal((false, false, "3W", "general"), (rado.interactable, rado.isOn, radoGui.agentCost.text, radoGui.agentIcon.sprite.name));

        Pointer.Click(stan.gameObject);
        Assert.Equal((false, false), (agents.paidForAgent[2], agents.isAvailable[2]));

        Pointer.Click(stan.gameObject);
        Assert.Equal((true, true), (agents.paidForAgent[2], agents.isAvailable[2]));
        Assert.Equal(new[] { "Army Upkeep", "Stan - General" }, Titles());
        Assert.Equal((-9, true), (weekly.transferGold[1], weekly.isTemporary[1]));
        Assert.Equal("41", panel.goldTotalLabel.text);
    }

    /// <summary>
    /// Army 250 against goal 500 fills the bar to 0.5, and upkeep costs 7 supplies. Toggling swaps
    /// in Army Not Fed, which costs 6 army instead: 244, a fill of 244 / 500 = 0.488, with supplies
    /// staying 30. The panel lists it first, ahead of Stan. Toggling back restores upkeep, 30 - 7 =
    /// 23.
    /// </summary>
    [Fact]
    public void ArmyToggleSwitchesBetweenUpkeepAndDisbandPenalty()
    {
        Set(0, 20, 2, 30, 3, 250, 293, 500);
        panel.RefreshTransferPanel();
        Assert.Equal(("7", "500", 0.5f, 0.5f), (panel.armyCostLabel.text, panel.armyGoalLabel.text, panel.armyCurrent.fillAmount, panel.armyMax.fillAmount));
        Assert.Equal(new[] { "Stan - General", "Army Upkeep" }, Titles());

        Pointer.Click(panel.armyToggle.gameObject);
        StandIn.Frame();
        Assert.Equal(new[] { "Stan - General", "Army Not Fed" }, Titles());
        Assert.Equal(new[] { "Army Not Fed", "Stan - General" }, Rows());
        Assert.Equal((-6, 0.488f, 0.5f), (weekly.transferArmy[1], panel.armyCurrent.fillAmount, panel.armyMax.fillAmount));
        Assert.Equal(("244", "30"), (panel.armyTotalLabel.text, panel.suppliesTotalLabel.text));

        Pointer.Click(panel.armyToggle.gameObject);
        Assert.Equal(new[] { "Stan - General", "Army Upkeep" }, Titles());
        Assert.Equal(("250", "23"), (panel.armyTotalLabel.text, panel.suppliesTotalLabel.text));
    }

    /// <summary>
    /// At week 31, with supplies 15 and a reserve of 20 in integer 294, add moves 10 supplies into
    /// the reserve, giving 30 and 5. A second add with 5 left changes nothing, and two minus clicks
    /// bring the values back to 20 and 15.
    /// </summary>
    [Fact]
    public void SaveButtonsMoveSuppliesIntoTheReserve()
    {
        Set(0, 31, 2, 15, 294, 20);
        panel.RefreshTransferPanel();
        ResourceSaveButtons save = panel.resourcesSavingSection.AddComponent<ResourceSaveButtons>();
        save.panelRef = panel;
        Button add = Ui<Button>(panel.resourcesSavingSection, "Add"), minus = Ui<Button>(panel.resourcesSavingSection, "Minus");
        add.onClick.AddListener(save.SaveSupplyAdd);
        minus.onClick.AddListener(save.SaveSuppliesMinus);

        Pointer.Click(add.gameObject);
        Assert.Equal((30, 5, "30", 0.1f), (G(294), G(2), panel.supplyCostLabel.text, panel.supplyBarCurrent.fillAmount));
        Pointer.Click(add.gameObject);
        Assert.Equal((30, 5), (G(294), G(2)));

        Pointer.Click(minus.gameObject);
        Pointer.Click(minus.gameObject);
        Assert.Equal((20, 15, "20", "15"), (G(294), G(2), panel.supplyCostLabel.text, panel.suppliesTotalLabel.text));
    }
}
