using System;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SocialTests;

// The social area's family map, activities, points, ranks and the NPC chat, through the hotfix copy the tests reference.
[Collection("Game")]
public class Social2Tests
{
    private static T Named<T>(Component root, string name) where T : Component
    {
        // The last match in hierarchy order wins; with no match this is null.
        return Array.FindLast(root.GetComponentsInChildren<T>(), c => c.name == name);
    }

    /// <summary>The mouse pressed for a frame at the object's point on the main camera, then let go, as the Player's click on a world object.</summary>
    internal static void MouseClick(Transform target)
    {
        Input.mousePosition = MonoSingleton<CameraManager>.instance.MainCamera.WorldToScreenPoint(target.position);
        // The keys and mouse point are reset even if a frame throws, so a held Mouse0 never leaks
        // into the next test.
        try
        {
            Input.PressedKeys.Add(KeyCode.Mouse0);
            EngineLoop.RunFrame();
            SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();   // the frame's update, as HotfixEntry's hands it on
            // The press is cleared before the release frame, so that frame sees only the release.
            Input.PressedKeys.Clear();
            Input.ReleasedKeys.Add(KeyCode.Mouse0);
            EngineLoop.RunFrame();
            SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
        }
        finally
        {
            Input.PressedKeys.Clear();
            Input.ReleasedKeys.Clear();
            Input.mousePosition = Vector3.zero;
        }
    }

    // job: talk to an NPC on the map — an NPC the server places with its chat on shows its chat button (one without hides it); clicked beside
    // the role, it opens the NPC chat for that NPC, whose words go to it; a click on the NPC itself asks the server about it
    [Fact]
    public void AnNpcsChatButtonOpensTheChatThatTalksToIt()
    {
        LoggedIn();
        WorldTests.InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = PlayerDataHolder.MainPlayerUid };
            objs.Objs.Add(WorldTests.Char(8, CharacterEntityType.TownPeople, 3, 4));
            // Only object 8 has its chat on; object 9 keeps the default.
            objs.Objs[0].Char.Chat = 1;
            objs.Objs.Add(WorldTests.Char(9, CharacterEntityType.TownPeople, 1, 1));    // one without a chat
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            EngineLoop.RunFrames(2);
            Assert.False(EntityContainer.entities[9].worldUI.npcChatButton.gameObject.activeSelf);
            var button = EntityContainer.entities[8].worldUI.npcChatButton;
            MouseClick(button.transform);
            var panel = UIManager.GetUIPanel<NPCChatPanel>();
            RunUntil(() => panel.eUIState == EUIState.Open);
            panel.m_ITxt_Message.text = "你好";
            // Earlier talks are taken off the record here, so the call after the click sees only
            // what the send button sent.
            Sent<Proto_CS_Talk>(LSSPROTO.LSSPROTO_TALK_FUNC);
            panel.m_Btn_Send.onClick.Invoke();
            var said = Sent<Proto_CS_Talk>(LSSPROTO.LSSPROTO_TALK_FUNC);
            // The index is the object's own, 8 from its Char entry, not the button's.
            Assert.Equal((8, "你好"), (Assert.Single(said).Index, said[0].Message));

            Sent<Proto_CS_LookNpc>(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC);
            MouseClick(EntityContainer.entities[8].transform);    // its body, apart from its chat button: the NPC's own trigger asks about it
            var looks = new System.Collections.Generic.List<Proto_CS_LookNpc>();
            // The look may go out in a later frame; each call takes off what it returns, so the
            // results are gathered until one shows.
            RunUntil(() => { looks.AddRange(Sent<Proto_CS_LookNpc>(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC)); return looks.Count > 0; });
            Assert.Equal(8, Assert.Single(looks).Objindex);
        });
    }

    // job: the family map — the statue the server's answer opens shows the holding family's tax; an officer steps the
    // rate through the config's rates and sends the new one; a plain member can't adjust it
    [Fact]
    public void TheHoldingFamilysOfficerSetsTheTaxRateOnTheFamilyMap()
    {
        LoggedIn();
        // Family 9 matches the statue's OccupyFamilyId, and job 3 counts as an officer, so the
        // adjust controls show.
        PlayerDataHolder.playerData.familyId = 9;
        PlayerDataHolder.playerData.familyJob = 3;
        var statue = new Proto_SC_FamilyBattle { Type = "点击雕像", Zone = 1, OccupyFamilyId = 9, TaxRate = 5, OccupyFamily = new Proto_FamilyBattleFamily { FamilyName = "青龙" } };
        var panel = UIManager.GetUIPanel<FamilyShowMapPanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, statue);
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal(("青龙", "5%", true), (panel.m_Txt_FamilyName.text, panel.m_Txt_TaxRate.text, panel.m_Obj_DdjustTaxRate.activeSelf));
            Assert.EndsWith("分", panel.m_Txt_TimeRemaining.text);    // to the zone's next ready time of the battle timer
            // Two steps up from the received 5% land on 10%, which goes out as rate index 2.
            panel.m_Btn_DdjustTaxRateAdd.onClick.Invoke();
            panel.m_Btn_DdjustTaxRateAdd.onClick.Invoke();
            Assert.Equal("10%", panel.m_Txt_DdjustTaxRate.text);
            Sent<Proto_CS_FamilyBattle>(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
            panel.m_Btn_Confirm.onClick.Invoke();
            var sent = Sent<Proto_CS_FamilyBattle>(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
            Assert.Equal(("设置税率", 1, 2), (Assert.Single(sent).Type, sent[0].Zone, sent[0].TaxRateIndex));

            // The same statue is received again with the role as a plain member, so the open panel
            // redraws without the controls.
            PlayerDataHolder.playerData.familyJob = 1;
            Receive(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, statue);
            Assert.False(panel.m_Obj_DdjustTaxRate.activeSelf);
        }
        finally
        {
            // Tests in the "Game" collection share this state, so the panel is closed and the job
            // reset whatever the outcome.
            panel.Close();
            PlayerDataHolder.playerData.familyJob = 0;
        }
    }

    /// <summary>The family screen opened on the hall of the role's family, as the server's family info opens it.</summary>
    private static FamilyMainPanel OpenFamily()
    {
        LoggedIn();
        // Each test using this clears the family name again in its finally.
        PlayerDataHolder.playerData.familyName = "青龙";
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, Family("家族信息"));
        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    // job: family activities — the activity tab lists the config's activities; the family battle's offers its zones,
    // and a zone chosen asks to be taken to its manager
    [Fact]
    public void TheActivityTabTakesTheRoleToTheChosenBattleZone()
    {
        var panel = OpenFamily();
        try
        {
            panel.m_Tog_Tab_4.isOn = true;
            var activity = UIManager.GetChildPanel<FamilyActivityChildPanel>();
            RunUntil(() => activity.eUIState == EUIState.Open);
            // The first activity listed is the family battle, whose zones are checked below.
            Assert.Equal("公会争霸赛", Named<TMPro.TextMeshProUGUI>(activity.m_GRoll_ScrollView, "m_Txt_Title").text);
            Named<Button>(activity.m_GRoll_ScrollView, "m_Btn_Submit").onClick.Invoke();
            // Submit unfolds the zone choices; m_Btn_Common1 is zone 1.
            Assert.True(Named<Transform>(activity.m_GRoll_ScrollView, "m_Obj_More").gameObject.activeSelf);
            Sent<Proto_CS_FamilyBattle>(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
            Named<Button>(activity.m_GRoll_ScrollView, "m_Btn_Common1").onClick.Invoke();
            var sent = Sent<Proto_CS_FamilyBattle>(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
            Assert.Equal(("传送管理员", 1), (Assert.Single(sent).Type, sent[0].Zone));
            // Choosing a zone also closes the family screen.
            Assert.NotEqual(EUIState.Open, panel.eUIState);
        }
        finally
        {
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
        }
    }

    // job: family points — the points tab asks for them; the answer shows the page in use with its points left; a point
    // put on an attribute is sent, and no more than the points left
    [Fact]
    public void ThePointsTabPutsThePointsLeftOnAnAttribute()
    {
        var panel = OpenFamily();
        try
        {
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            panel.m_Tog_Tab_5.isOn = true;
            Assert.Equal("历练信息", Assert.Single(Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC)).Type);
            var points = Family("历练信息");
            points.ExperienceInfo = new Proto_FamilyExperienceInfo { MaxPoint = 1, UsedIndex = 1, Pages = { new Proto_ExperiencePageInfo { Name = "一" } } };
            Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, points);
            var child = UIManager.GetChildPanel<FamilyPointChildPanel>();
            RunUntil(() => child.eUIState == EUIState.Open);
            // The page in use is chosen on the timer's update, so one update is run for the next
            // frame before the text is read.
            Timer.Update(0f, 0f, Time.frameCount + 1);    // HotfixEntry's update: the page in use is chosen
            // The points left sit inside rich-text tags, hence the brackets around the 1.
            Assert.Contains(">1<", child.m_Txt_PointResidue.text);

            var add = Named<Button>(child.m_Rollv_RightScrollView.content, "m_Btn_Add");
            // Only 1 point is left, so the second press is refused: the value shows one point
            // added, and one point goes out.
            add.onClick.Invoke();
            add.onClick.Invoke();
            Assert.Equal("2%(1)", Named<TMPro.TextMeshProUGUI>(child.m_Rollv_RightScrollView.content, "m_Txt_Value").text);
            child.m_Btn_AddPoint.onClick.Invoke();
            var sent = Assert.Single(Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC));
            Assert.Equal(("历练加点", 1, 1), (sent.Type, sent.NowPage, sent.ExperienceAddPoints[1]));
        }
        finally
        {
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
        }
    }

    /// <summary>The members' page of the role's family, the role holding this rank (4 president … 1 member).</summary>
    private static FamilyMemberChildPanel Members(int rank)
    {
        // The role's rank is set before the member list arrives, since the list's buttons follow
        // it.
        PlayerDataHolder.playerData.familyJob = rank;
        var members = Family("成员信息");
        members.MemberInfo = new Proto_FamilyMember { Identity = rank, NowNum = "2", TotalNum = 30 };
        members.MemberInfo.Info.Add(new Proto_FamilyMemberInfo { Id = PlayerDataHolder.MainPlayerUid, Name = "Hero", Identity = rank, Online = 1 });
        // Identity 1 is below the vice president's 3, so the steps on a lower member apply to her.
        members.MemberInfo.Info.Add(new Proto_FamilyMemberInfo { Id = "m2", Name = "小红", Identity = 1 });
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, members);
        var list = UIManager.GetChildPanel<FamilyMemberChildPanel>();
        RunUntil(() => list.eUIState == EUIState.Open);
        return list;
    }

    // family ranks: a vice president may leave, not dissolve; on a member below them they are offered the backbone,
    // member and kick steps only, and the kick confirmed is sent; on themselves, none of them
    [Fact]
    public void AVicePresidentMayKickALowerMemberButNotPromoteToPresident()
    {
        var panel = OpenFamily();
        var box = UIManager.GetUIPanel<MessageBoxPanel>();
        try
        {
            var list = Members(3);
            Assert.Equal((true, false), (list.m_Btn_QuitFamily.gameObject.activeSelf, list.m_Btn_DissolveFamily.gameObject.activeSelf));
            // Every list entry with a text equal to the name is clicked.
            void Choose(string name)
            {
                foreach (var item in list.m_GRoll_ScrollView.GetComponentsInChildren<ReferenceCollector>())
                    if (Array.Exists(item.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == name)) item.GetComponent<Button>().onClick.Invoke();
            }
            Choose("小红");
            Assert.Equal((false, false, true, true, true), (list.m_Btn_President.gameObject.activeSelf, list.m_Btn_VicePresident.gameObject.activeSelf,
                list.m_Btn_Backbone.gameObject.activeSelf, list.m_Btn_SetMember.gameObject.activeSelf, list.m_Btn_SetQuit.gameObject.activeSelf));
            list.m_Btn_SetQuit.onClick.Invoke();
            RunUntil(() => box.eUIState == EUIState.Open);
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            // The kick goes out only on the message box's confirm, not on the kick button itself.
            Named<Button>(box.collector, "m_Btn_Confirm").onClick.Invoke();
            var sent = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("踢出工会", "m2"), (Assert.Single(sent).Type, sent[0].Id));

            // themselves chosen next: none of the steps on a member is left offered
            Choose("Hero");
            // The buttons for the role itself are checked only after the character answer for its
            // uid arrives.
            Receive(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, new Proto_PlayerInfo { Uid = PlayerDataHolder.MainPlayerUid, Name = "Hero", Online = 1, Family = new Proto_FamilyInfo() });
            Assert.Equal((false, false, false), (list.m_Btn_Backbone.gameObject.activeSelf, list.m_Btn_SetMember.gameObject.activeSelf,
                list.m_Btn_SetQuit.gameObject.activeSelf));
        }
        finally
        {
            box.Close();
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
            PlayerDataHolder.playerData.familyJob = 0;
        }
    }

    // family ranks: only the president may dissolve, and only with the SMS code typed into the code box
    [Fact]
    public void ThePresidentDissolvesTheFamilyOnlyWithTheSmsCode()
    {
        var panel = OpenFamily();
        var code = UIManager.GetUIPanel<messageCodePanel>();
        try
        {
            var list = Members(4);
            Assert.Equal((false, true), (list.m_Btn_QuitFamily.gameObject.activeSelf, list.m_Btn_DissolveFamily.gameObject.activeSelf));
            list.m_Btn_DissolveFamily.onClick.Invoke();
            RunUntil(() => code.eUIState == EUIState.Open);
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            // With no code typed, submitting sends nothing.
            code.m_Btn_Submit.onClick.Invoke();
            Assert.Empty(Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC));
            code.m_ITxt_CodeNumber.text = "1234";
            code.m_Btn_Submit.onClick.Invoke();
            var sent = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("解散工会", "1234"), (Assert.Single(sent).Type, sent[0].Code));
            // The family screen closes once the dissolve is sent.
            Assert.NotEqual(EUIState.Open, panel.eUIState);
        }
        finally
        {
            code.Close();
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
            PlayerDataHolder.playerData.familyJob = 0;
        }
    }
}
