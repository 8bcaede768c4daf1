using System;
using UnityEngine;
using Xunit;

// The common screens (backpack, items, dialogs), through the hotfix copy the tests reference.
[Collection("Game")]
public class CommonTests
{
    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    private static SelectNumPanel OpenSelectNum(int max, Action<int> callback)
    {
        UIManager.Init();
        var data = new SelectNumData { title = "拆分", message = "拆分数量", numtext = "数量", maxItemNum = max, defaultnum = "1", _callback = callback };
        var panel = UIManager.GetUIPanel<SelectNumPanel>();
        panel.Open(data);
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    // job: choose a count — plus, max and confirm hand the chosen count to the caller and close
    [Fact]
    public void SelectNumberHandsTheChosenCountToTheCaller()
    {
        int chosen = 0;
        var panel = OpenSelectNum(5, n => chosen = n);
        Assert.Equal("拆分", panel.m_Txt_Title.text);
        Assert.Equal("1", panel.m_ITxt_Num.text);

        panel.m_Btn_add.onClick.Invoke();
        Assert.Equal("2", panel.m_ITxt_Num.text);
        panel.m_Btn_Max.onClick.Invoke();
        panel.m_Btn_confirm.onClick.Invoke();

        Assert.Equal(5, chosen);
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // the count stays between 1 and the maximum: plus and minus stop there, a typed count above it is cut,
    // an empty or zero count becomes 1 when the edit ends
    [Fact]
    public void SelectNumberKeepsTheCountBetweenOneAndTheMaximum()
    {
        var panel = OpenSelectNum(3, n => { });
        panel.m_Btn_Cut.onClick.Invoke();
        Assert.Equal("1", panel.m_ITxt_Num.text);
        panel.m_Btn_Max.onClick.Invoke();
        panel.m_Btn_add.onClick.Invoke();
        Assert.Equal("3", panel.m_ITxt_Num.text);

        panel.m_ITxt_Num.text = "99";
        Assert.Equal("3", panel.m_ITxt_Num.text);
        panel.m_ITxt_Num.text = "0";
        panel.m_ITxt_Num.onEndEdit.Invoke(panel.m_ITxt_Num.text);
        Assert.Equal("1", panel.m_ITxt_Num.text);
        panel.m_ITxt_Num.text = "";
        panel.m_ITxt_Num.onEndEdit.Invoke(panel.m_ITxt_Num.text);
        Assert.Equal("1", panel.m_ITxt_Num.text);
        panel.Close();
    }

    private static ChangeNamePanel OpenChangeName(ChangeNameData.ChangeNameType type, Action<string> callback)
    {
        UIManager.Init();
        var data = new ChangeNameData { title = "改名", message = "请输入新名字", submitname = "确 定", defaultname = "旧名", type = type, _callback = callback };
        var panel = UIManager.GetUIPanel<ChangeNamePanel>();
        panel.Open(data);
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    // job: change a name — the typed name goes to the caller; a pet's rename closes the dialog
    [Fact]
    public void ChangeNameHandsTheTypedNameToTheCaller()
    {
        string named = null;
        var panel = OpenChangeName(ChangeNameData.ChangeNameType.Pet, n => named = n);
        Assert.Equal("改名", panel.m_Txt_SubTitle.text);
        Assert.Equal("旧名", panel.m_ITxt_Name.placeholder.GetComponent<TMPro.TextMeshProUGUI>().text);

        panel.m_ITxt_Name.text = "小白";
        panel.m_Btn_Submit.onClick.Invoke();

        Assert.Equal("小白", named);
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // a name is cut to 6 characters (3 for a battle-pass name); a role's rename stays open for the server's answer
    [Fact]
    public void ChangeNameCutsTooLongNamesAndKeepsARolesRenameOpen()
    {
        string named = null;
        var panel = OpenChangeName(ChangeNameData.ChangeNameType.Player, n => named = n);
        panel.m_ITxt_Name.text = "一二三四五六七八";
        panel.m_Btn_Submit.onClick.Invoke();
        Assert.Equal("一二三四五六", named);
        Assert.Equal(EUIState.Open, panel.eUIState);
        panel.Close();

        panel = OpenChangeName(ChangeNameData.ChangeNameType.BPName, n => named = n);
        panel.m_ITxt_Name.text = "ABCDE";
        panel.m_Btn_Submit.onClick.Invoke();
        Assert.Equal("ABC", named);
    }

    // job: exit the game — Back closes the dialog; Exit asks the application to quit (refused here by a wantsToQuit handler)
    [Fact]
    public void ExitAsksTheApplicationToQuitAndBackCloses()
    {
        UIManager.Init();
        var panel = UIManager.GetUIPanel<ExitPanel>();
        panel.Open();
        RunUntil(() => panel.eUIState == EUIState.Open);
        panel.m_Btn_Back.onClick.Invoke();
        Assert.Equal(EUIState.Destroy, panel.eUIState);

        int asked = 0;
        Func<bool> refuse = () => { asked++; return false; };
        Application.wantsToQuit += refuse;
        try
        {
            panel.Open();
            RunUntil(() => panel.eUIState == EUIState.Open);
            panel.m_Btn_Exit.onClick.Invoke();
            EngineLoop.RunFrame();
            Assert.Equal(1, asked);
            Assert.False(EngineLoop.HasQuit);
        }
        finally
        {
            Application.wantsToQuit -= refuse;
            panel.Close();
        }
    }
}
