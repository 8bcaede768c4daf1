using System;
using UnityEngine;
using Xunit;

// The pet screens, through the hotfix copy the tests reference.
[Collection("Game")]
public class PetTests
{
    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    /// <summary>A rare pet's damage row (PetDamageConfig): the rates of gears -4..0, last = gear 0.</summary>
    private static void DamageRow(int rare, int[] damage, int[] defence)
    {
        var w = new ConfigTableTests.LubanWriter().Int(rare).Str("");
        w.Int(damage.Length);
        foreach (var d in damage) w.Int(d);
        w.Int(defence.Length);
        foreach (var d in defence) w.Int(d);
        Manager<cfg.ConfigManager>.Instance.GetTbPetDamageConfig().DataMap[rare] = new cfg.Pet.PetDamageConfig(w.Buf());
    }

    /// <summary>A gear status on its blank layout: the layout's root is the button that the code asks for.</summary>
    private static (Com_PetAttrStatus, CustomButton) GearStatus()
    {
        GameObject go = UIPlaceholder.Create(typeof(Com_PetAttrStatus), null);
        var button = go.GetComponent<CustomButton>();
        var status = new Com_PetAttrStatus();
        status.InitGeneralObjects(go);
        return (status, button);
    }

    // job: see rare pets — the gear status of a rare pet opens the rare panel with that gear's bonuses
    [Fact]
    public void ClickingARarePetsGearOpensTheRarePanelWithItsBonuses()
    {
        UIManager.Init();
        DamageRow(901, new[] { 100, 200, 300, 400, 2500 }, new[] { 0, 0, 0, 600, 1200 });
        var (status, button) = GearStatus();
        status.SetData(0, 901);
        button.OnPointerClick(null);

        var panel = UIManager.GetUIPanel<PetRarePanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("伤害加成增加   25%", panel.m_Txt_RareAttack.text);
        Assert.Equal("受到伤害减少   12%", panel.m_Txt_RareDefense.text);

        // a click on the panel closes it
        panel.m_Obj_Rare.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal(EUIState.Destroy, panel.eUIState);
        UnityEngine.Object.Destroy(status.collector.gameObject);
    }

    // the gear counts down from the last rate; below gear -4, or where both rates are 0, nothing opens
    [Fact]
    public void AGearPicksItsRateFromTheEndAndLowOrEmptyGearsOpenNothing()
    {
        UIManager.Init();
        DamageRow(902, new[] { 0, 200, 300, 400, 2500 }, new[] { 0, 100, 0, 600, 1200 });
        var panel = UIManager.GetUIPanel<PetRarePanel>();
        var (status, button) = GearStatus();

        status.SetData(-3, 902);
        button.OnPointerClick(null);
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("伤害加成增加   2%", panel.m_Txt_RareAttack.text);
        Assert.Equal("受到伤害减少   1%", panel.m_Txt_RareDefense.text);
        panel.Close();

        status.SetData(-4, 902);     // first rates: both 0
        button.OnPointerClick(null);
        status.SetData(-5, 902);     // below the table
        button.OnPointerClick(null);
        status.SetData(0, 903);      // no row for this rarity
        button.OnPointerClick(null);
        EngineLoop.RunFrame();
        Assert.NotEqual(EUIState.Open, panel.eUIState);
        UnityEngine.Object.Destroy(status.collector.gameObject);
    }

    // the gear's colour: full at 0 and above, purple -5..-1, blue -10..-6, grey below
    [Fact]
    public void AGearShowsTheColourOfItsRange()
    {
        var (status, _) = GearStatus();
        foreach (var (gear, shown) in new[] { (2, "full"), (0, "full"), (-1, "zise"), (-5, "zise"), (-6, "lanse"), (-10, "lanse"), (-11, "huise") })
        {
            status.SetData(gear, 0);
            Assert.Equal(shown == "full", status.m_Obj_Full.activeSelf);
            Assert.Equal(shown == "zise", status.m_Obj_Zise.activeSelf);
            Assert.Equal(shown == "lanse", status.m_Obj_Lanse.activeSelf);
            Assert.Equal(shown == "huise", status.m_Obj_Huise.activeSelf);
            Assert.Equal(gear + "档", status.m_Txt_Status1.text);
        }
        UnityEngine.Object.Destroy(status.collector.gameObject);
    }

    // the rare panel's tip stays inside the pet screen's area
    [Fact]
    public void TheRarePanelKeepsItsTipInsideThePetScreen()
    {
        UIManager.Init();
        var panel = UIManager.GetUIPanel<PetRarePanel>();
        panel.Open(100, 100, new Vector3(-2000f, -9f, 0f));
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal(-2994.76f, panel.m_Tran_RareBg.position.x, 3);
        Assert.Equal(-3f, panel.m_Tran_RareBg.position.y, 3);
        panel.Close();

        panel.Open(100, 100, new Vector3(-4000f, 1.5f, 0f));
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal(-3004.75f, panel.m_Tran_RareBg.position.x, 3);
        Assert.Equal(1.5f, panel.m_Tran_RareBg.position.y, 3);
        panel.Close();
    }

    // a page toggle (pet book, daily pages) reports its index on a click and shows its name expanded or folded
    [Fact]
    public void APageToggleReportsItsIndexAndShowsItsNameExpandedOrFolded()
    {
        GameObject go = UIPlaceholder.Create(typeof(Com_PageToggle), null);
        var page = new Com_PageToggle();
        page.InitGeneralObjects(go);
        page.ItemIndex = 3;
        int clicked = -1;
        page.SetClickCallBack(i => clicked = i);
        page.SetName("龙形系");

        page.button.onClick.Invoke();
        Assert.Equal(3, clicked);
        page.IsClick = true;
        Assert.Equal("龙形系", page.m_Txt_Name.text);
        Assert.True(page.m_Txt_Name.gameObject.activeSelf);
        Assert.False(page.m_Txt_UnName.gameObject.activeSelf);
        page.IsClick = false;
        Assert.True(page.m_Txt_UnName.gameObject.activeSelf);
        UnityEngine.Object.Destroy(go);
    }
}
