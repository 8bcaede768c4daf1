/*
 * Builds and runs a role's skill page: InitGeneralObjects binds the prefab's ReferenceCollector
 * entries, by fixed position, to skill slot widgets, tech widgets and labels, and
 * ClearGeneralObjects lets them go again. Open stores the role uid; OnShow then subscribes to
 * player data and role events, gathers the slots into arrays, and runs CheckVariant before
 * LoadSkills. LoadSkills fills the slots from the uid's magic dictionary and selects the first
 * one, and that selection reaches ShowCurrSkillInfo, which fills the tech widgets. A tech click
 * goes to TechCallBack, which stores the magic and tech that UseTechCallback later sends. Every
 * lookup keys on the shared m_Uid.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RoleSkillChildPanel : UIChild, IUIGeneral
{
    /// <summary>
    /// Prefab path handed out by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/roleskillchildpanel.prefab";
    /// <summary>
    /// Assigned in InitGeneralObjects; RefreshSkill reads its GameObject's active state to decide
    /// whether to reload.
    /// </summary>
    public ReferenceCollector collector = null;

    #region 脚本工具生成的代码
    /// <summary>
    /// Field order follows the positions in ReferenceMap that InitGeneralObjects reads, so adding
    /// or moving a prefab reference means changing both.
    /// </summary>
    public ScrollRect m_URollv_Skill;
	public Com_RoleSkill m_Com_RoleSkill1;
	public Com_RoleSkill m_Com_RoleSkill2;
    public Com_RoleSkill m_Com_RoleSkill3;
    public Com_RoleSkill m_Com_RoleSkill4;
	public Com_RoleSkill m_Com_RoleSkill5;
	public Com_RoleSkill m_Com_RoleSkill6;
	public Com_RoleSkill m_Com_RoleSkill7;
	public Com_RoleSkill m_Com_RoleSkill8;
    public Com_RoleSkill m_Com_RoleSkill9;
    public Com_RoleSkill m_Com_RoleSkill10;
    public Com_RoleSkill m_Com_RoleSkill11;
    public Com_RoleSkill m_Com_RoleSkill12;
    public Com_RoleSkill m_Com_RoleSkill13;
    public Com_RoleSkill m_Com_RoleSkill14;
    public Com_RoleSkill m_Com_RoleSkill15;
	/// <summary>
	/// The variant slot sits at map index 16, between slots 15 and 16, and is kept out of
	/// m_SkillButtons; only CheckVariant shows or hides it.
	/// </summary>
	public Com_RoleSkill m_Com_Variant;
    public Com_RoleSkill m_Com_RoleSkill16;
	public Image m_Img_Drag;
	public TextMeshProUGUI m_Txt_Job;
	public TextMeshProUGUI m_Txt_SkillNum;
	public CustomButton m_Btn_Add;
	public GameObject m_Obj_RightTitle;
	public Com_Skill m_Com_RightSkill;
	public TextMeshProUGUI m_Txt_Level;
	public TextMeshProUGUI m_Txt_RightSkillName;
	public Slider m_Sld_SkillEXPSlider;
	public TextMeshProUGUI m_Txt_SkillEXPValue;
	public ScrollRect m_URollv_Tech;
	public Com_Tech m_Com_Tech1;
	public Com_Tech m_Com_Tech2;
	public Com_Tech m_Com_Tech3;
	public Com_Tech m_Com_Tech4;
	public Com_Tech m_Com_Tech5;
	public Com_Tech m_Com_Tech6;
	public Com_Tech m_Com_Tech7;
	public Com_Tech m_Com_Tech8;
	public Com_Tech m_Com_Tech9;
	public Com_Tech m_Com_Tech10;
	public GameObject m_Obj_NoSkillText;
	public TextMeshProUGUI m_Txt_SkillDescribe;
	public CustomButton m_Btn_UseSkillBtn;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// If the object has no ReferenceCollector, nothing is bound and every field keeps its previous
    /// value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc!=null)
        {
            InitGeneralObjects(rc);
        }
    }

    /// <summary>
    /// Each field reads a fixed ReferenceMap index, and `as` yields null on a type mismatch, so a
    /// reordered prefab binds nothing or the wrong object without any error here.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;
        this.m_URollv_Skill = objs[0] as ScrollRect;
        this.m_Com_RoleSkill1 = new Com_RoleSkill();
        this.m_Com_RoleSkill1.InitGeneralObjects(objs[1] as ExportUI);
        this.m_Com_RoleSkill2 = new Com_RoleSkill();
        this.m_Com_RoleSkill2.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Com_RoleSkill3 = new Com_RoleSkill();
        this.m_Com_RoleSkill3.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Com_RoleSkill4 = new Com_RoleSkill();
        this.m_Com_RoleSkill4.InitGeneralObjects(objs[4] as ExportUI);
        this.m_Com_RoleSkill5 = new Com_RoleSkill();
        this.m_Com_RoleSkill5.InitGeneralObjects(objs[5] as ExportUI);
        this.m_Com_RoleSkill6 = new Com_RoleSkill();
        this.m_Com_RoleSkill6.InitGeneralObjects(objs[6] as ExportUI);
        this.m_Com_RoleSkill7 = new Com_RoleSkill();
        this.m_Com_RoleSkill7.InitGeneralObjects(objs[7] as ExportUI);
        this.m_Com_RoleSkill8 = new Com_RoleSkill();
        this.m_Com_RoleSkill8.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Com_RoleSkill9 = new Com_RoleSkill();
        this.m_Com_RoleSkill9.InitGeneralObjects(objs[9] as ExportUI);
        this.m_Com_RoleSkill10 = new Com_RoleSkill();
        this.m_Com_RoleSkill10.InitGeneralObjects(objs[10] as ExportUI);
        this.m_Com_RoleSkill11 = new Com_RoleSkill();
        this.m_Com_RoleSkill11.InitGeneralObjects(objs[11] as ExportUI);
        this.m_Com_RoleSkill12 = new Com_RoleSkill();
        this.m_Com_RoleSkill12.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Com_RoleSkill13 = new Com_RoleSkill();
        this.m_Com_RoleSkill13.InitGeneralObjects(objs[13] as ExportUI);
        this.m_Com_RoleSkill14 = new Com_RoleSkill();
        this.m_Com_RoleSkill14.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_RoleSkill15 = new Com_RoleSkill();
        this.m_Com_RoleSkill15.InitGeneralObjects(objs[15] as ExportUI);
		// Index 16 is the variant slot, so m_Com_RoleSkill16 comes from index 17 rather than 16.
		this.m_Com_Variant = new Com_RoleSkill();
        this.m_Com_Variant.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_RoleSkill16 = new Com_RoleSkill();
        this.m_Com_RoleSkill16.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Img_Drag = objs[18] as Image;
        this.m_Txt_Job = objs[19] as TextMeshProUGUI;
        this.m_Txt_SkillNum = objs[20] as TextMeshProUGUI;
        this.m_Btn_Add = objs[21] as CustomButton;
        this.m_Obj_RightTitle = objs[22] as GameObject;
        this.m_Com_RightSkill = new Com_Skill();
        this.m_Com_RightSkill.InitGeneralObjects(objs[23] as ExportUI);
        this.m_Txt_Level = objs[24] as TextMeshProUGUI;
        this.m_Txt_RightSkillName = objs[25] as TextMeshProUGUI;
        this.m_Sld_SkillEXPSlider = objs[26] as Slider;
        this.m_Txt_SkillEXPValue = objs[27] as TextMeshProUGUI;
        this.m_URollv_Tech = objs[28] as ScrollRect;
        this.m_Com_Tech1 = new Com_Tech();
        this.m_Com_Tech1.InitGeneralObjects(objs[29] as ExportUI);
        this.m_Com_Tech2 = new Com_Tech();
        this.m_Com_Tech2.InitGeneralObjects(objs[30] as ExportUI);
        this.m_Com_Tech3 = new Com_Tech();
        this.m_Com_Tech3.InitGeneralObjects(objs[31] as ExportUI);
        this.m_Com_Tech4 = new Com_Tech();
        this.m_Com_Tech4.InitGeneralObjects(objs[32] as ExportUI);
        this.m_Com_Tech5 = new Com_Tech();
        this.m_Com_Tech5.InitGeneralObjects(objs[33] as ExportUI);
        this.m_Com_Tech6 = new Com_Tech();
        this.m_Com_Tech6.InitGeneralObjects(objs[34] as ExportUI);
        this.m_Com_Tech7 = new Com_Tech();
        this.m_Com_Tech7.InitGeneralObjects(objs[35] as ExportUI);
        this.m_Com_Tech8 = new Com_Tech();
        this.m_Com_Tech8.InitGeneralObjects(objs[36] as ExportUI);
        this.m_Com_Tech9 = new Com_Tech();
        this.m_Com_Tech9.InitGeneralObjects(objs[37] as ExportUI);
        this.m_Com_Tech10 = new Com_Tech();
        this.m_Com_Tech10.InitGeneralObjects(objs[38] as ExportUI);
        this.m_Obj_NoSkillText = objs[39] as GameObject;
        this.m_Txt_SkillDescribe = objs[40] as TextMeshProUGUI;
        this.m_Btn_UseSkillBtn = objs[41] as CustomButton;
    }

    /// <summary>
    /// Sub-widgets are dereferenced before their fields are nulled, so InitGeneralObjects must have
    /// run first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_URollv_Skill = null;
        this.m_Com_RoleSkill1.ClearGeneralObjects();
        this.m_Com_RoleSkill1 = null;
        this.m_Com_RoleSkill2.ClearGeneralObjects();
        this.m_Com_RoleSkill2 = null;
        this.m_Com_RoleSkill3.ClearGeneralObjects();
        this.m_Com_RoleSkill3 = null;
        this.m_Com_RoleSkill4.ClearGeneralObjects();
        this.m_Com_RoleSkill4 = null;
        this.m_Com_RoleSkill5.ClearGeneralObjects();
        this.m_Com_RoleSkill5 = null;
        this.m_Com_RoleSkill6.ClearGeneralObjects();
        this.m_Com_RoleSkill6 = null;
        this.m_Com_RoleSkill7.ClearGeneralObjects();
        this.m_Com_RoleSkill7 = null;
        this.m_Com_RoleSkill8.ClearGeneralObjects();
        this.m_Com_RoleSkill8 = null;
        this.m_Com_RoleSkill9.ClearGeneralObjects();
        this.m_Com_RoleSkill9 = null;
        this.m_Com_RoleSkill10.ClearGeneralObjects();
        this.m_Com_RoleSkill10 = null;
        this.m_Com_RoleSkill11.ClearGeneralObjects();
        this.m_Com_RoleSkill11 = null;
        this.m_Com_RoleSkill12.ClearGeneralObjects();
        this.m_Com_RoleSkill12 = null;
        this.m_Com_RoleSkill13.ClearGeneralObjects();
        this.m_Com_RoleSkill13 = null;
        this.m_Com_RoleSkill14.ClearGeneralObjects();
        this.m_Com_RoleSkill14 = null;
        this.m_Com_RoleSkill15.ClearGeneralObjects();
        this.m_Com_RoleSkill15 = null;
		this.m_Com_Variant.ClearGeneralObjects();
        this.m_Com_Variant = null;
        this.m_Com_RoleSkill16.ClearGeneralObjects();
        this.m_Com_RoleSkill16 = null;
        this.m_Img_Drag = null;
        this.m_Txt_Job = null;
        this.m_Txt_SkillNum = null;
        this.m_Btn_Add = null;
        this.m_Obj_RightTitle = null;
        this.m_Com_RightSkill.ClearGeneralObjects();
        this.m_Com_RightSkill = null;
        this.m_Txt_Level = null;
        this.m_Txt_RightSkillName = null;
        this.m_Sld_SkillEXPSlider = null;
        this.m_Txt_SkillEXPValue = null;
        this.m_URollv_Tech = null;
        this.m_Com_Tech1.ClearGeneralObjects();
        this.m_Com_Tech1 = null;
        this.m_Com_Tech2.ClearGeneralObjects();
        this.m_Com_Tech2 = null;
        this.m_Com_Tech3.ClearGeneralObjects();
        this.m_Com_Tech3 = null;
        this.m_Com_Tech4.ClearGeneralObjects();
        this.m_Com_Tech4 = null;
        this.m_Com_Tech5.ClearGeneralObjects();
        this.m_Com_Tech5 = null;
        this.m_Com_Tech6.ClearGeneralObjects();
        this.m_Com_Tech6 = null;
        this.m_Com_Tech7.ClearGeneralObjects();
        this.m_Com_Tech7 = null;
        this.m_Com_Tech8.ClearGeneralObjects();
        this.m_Com_Tech8 = null;
        this.m_Com_Tech9.ClearGeneralObjects();
        this.m_Com_Tech9 = null;
        this.m_Com_Tech10.ClearGeneralObjects();
        this.m_Com_Tech10 = null;
        this.m_Obj_NoSkillText = null;
        this.m_Txt_SkillDescribe = null;
        this.m_Btn_UseSkillBtn = null;
    }
    #endregion

    /// <summary>
    /// Sixteen slots: indices 0–14 hold learned magics placed by MagicData.index, and index 15 is
    /// the "learn skill" slot.
    /// </summary>
    private Com_RoleSkill[] m_SkillButtons;
    /// <summary>
    /// ShowCurrSkillInfo indexes this by tech position, so a magic may carry at most ten techs.
    /// </summary>
    private Com_Tech[] m_BtnTechs;
    /// <summary>
    /// Highlight object of the currently selected slot; it is hidden before a new one is shown, so
    /// only one stays lit.
    /// </summary>
    private GameObject m_NowSelect;
    private GameObject m_techSelectObj;
    /// <summary>
    /// Magic and tech from the last TechCallBack; UseTechCallback does nothing while either is
    /// null.
    /// </summary>
    private MagicData m_magicData;
    private Proto_TechData m_techData;
    /// <summary>
    /// Synthetic magic built by InitVariantData and shown when the variant slot is clicked.
    /// </summary>
    private MagicData m_VariantMagic;
    private string m_Uid;

    /// <summary>
    /// The uid is stored before base.Open because the handlers set up in OnShow and all data
    /// lookups read m_Uid.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid)
    {
        m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // Unsubscribed in OnDestroy.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;

        // Registers OnSkillEvent with the role manager so that a skill exchange reloads the slots.
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnSkillEvent));

        // The lambda reads m_Uid when clicked, so it follows later ShowSkillPanel calls.
        m_Btn_Add.onClick.AddListener(() => {
            Manager<RoleManager>.Instance.SendPlayerSkills("新增技能栏", m_Uid);
        });

        // LoadSkills returns early until this array exists, so calls made before OnShow do
        // nothing.
        m_SkillButtons = new Com_RoleSkill[16];
        m_SkillButtons[0] = m_Com_RoleSkill1;
        m_SkillButtons[1] = m_Com_RoleSkill2;
		m_SkillButtons[2] = m_Com_RoleSkill3;
		m_SkillButtons[3] = m_Com_RoleSkill4;
		m_SkillButtons[4] = m_Com_RoleSkill5;
		m_SkillButtons[5] = m_Com_RoleSkill6;
		m_SkillButtons[6] = m_Com_RoleSkill7;
		m_SkillButtons[7] = m_Com_RoleSkill8;
		m_SkillButtons[8] = m_Com_RoleSkill9;
		m_SkillButtons[9] = m_Com_RoleSkill10;
		m_SkillButtons[10] = m_Com_RoleSkill11;
		m_SkillButtons[11] = m_Com_RoleSkill12;
		m_SkillButtons[12] = m_Com_RoleSkill13;
		m_SkillButtons[13] = m_Com_RoleSkill14;
		m_SkillButtons[14] = m_Com_RoleSkill15;
		m_SkillButtons[15] = m_Com_RoleSkill16;

		m_BtnTechs = new Com_Tech[10];
		m_BtnTechs[0] = m_Com_Tech1;
		m_BtnTechs[1] = m_Com_Tech2;
		m_BtnTechs[2] = m_Com_Tech3;
		m_BtnTechs[3] = m_Com_Tech4;
		m_BtnTechs[4] = m_Com_Tech5;
		m_BtnTechs[5] = m_Com_Tech6;
		m_BtnTechs[6] = m_Com_Tech7;
		m_BtnTechs[7] = m_Com_Tech8;
		m_BtnTechs[8] = m_Com_Tech9;
        m_BtnTechs[9] = m_Com_Tech10;

        // The use button always acts on m_magicData/m_techData, whatever TechCallBack last stored.
        m_Btn_UseSkillBtn.onClick.AddListener(UseTechCallback);

        // Must come before LoadSkills, which reads the variant slot's active state when it builds
        // the count text.
        CheckVariant();

        LoadSkills();
    }

    /// <summary>
    /// Tech widgets are cleared here; the skill slot array is only dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        if (m_BtnTechs != null)
        {
            foreach (Com_Tech tech in m_BtnTechs)
            {
                tech.ClearGeneralObjects();
            }

            m_BtnTechs = null;
        }

        m_SkillButtons = null;

        m_NowSelect = null;

        m_magicData = null;
        m_techData = null;

        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
    }

    /// <summary>
    /// Switches to another role and reloads it in the same order OnShow uses: variant check first,
    /// then slots.
    /// </summary>
    public void ShowSkillPanel(string uid)
    {
        m_Uid = uid;
        CheckVariant();
        LoadSkills();
    }

    // 技能
    void LoadSkills()
    {
        if (m_SkillButtons != null)
        {
            Dictionary<int, MagicData> magics = PlayerDataHolder.GetMagicDatasFromUid(m_Uid);
            PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);

            // Shows the add button while the limit is below 15; for example, a limit of 14 shows
            // it and 15 hides it.
            m_Btn_Add.gameObject.SetActive(playerData.HaveSkillLimit < 15);

            // Moves the drag image to the end of its parent's child list so it draws above the
            // slots.
            m_Img_Drag.transform.SetAsLastSibling();

            if (magics != null)
            {

                // Hides all sixteen slots first, so slots of magics that were removed or unused
                // don't stay visible.
                for (int i = 0; i < m_SkillButtons.Length; i++)
                {
                    m_SkillButtons[i].collector.gameObject.SetActive(false);
                }

                int magicCount = 0;

                int firstIndex = -1;
                // Dictionary keys 0–14 are checked in order, but each magic is placed by its own
                // index field, which must lie within 0–15.
                for (int i = 0; i < 15; i++)
                {
                    if (magics.ContainsKey(i))
                    {
                        MagicData magic = magics[i];
                        // Only entries with useFlag 1 get a slot and count toward magicCount.
                        if (magic != null && magic.useFlag == 1)
                        {
                            Com_RoleSkill skillBtn = m_SkillButtons[magic.index];

                            // The first placed magic in key order becomes the default selection.
                            if (firstIndex == -1)
                            {
                                firstIndex = magic.index;
                            }

                            // In battle SetEnable isn't called, so the slot keeps whatever enabled
                            // state it already had.
                            if (!BattleDataHolder.IsInBattle)
                            {
                                skillBtn.m_Com_Skill.SetEnable(true);
                            }
                            // skillBtn is a fresh local on each pass, so every callback lights its
                            // own slot's highlight and then shows the magic passed in.
                            skillBtn.m_Com_Skill.SetData(magic, m_Img_Drag, (_param =>
                            {
                                if (m_NowSelect != null)
                                {
                                    m_NowSelect.SetActive(false);
                                }
                                m_NowSelect = skillBtn.m_Obj_Select;
                                m_NowSelect.SetActive(true);
                                MagicData mg = (MagicData)_param;
                                ShowCurrSkillInfo(mg);
                            }));

                            skillBtn.m_Txt_SkillName.text = magic.name;
                            // The slot shows the name in its own label, so the inner skill
                            // widget's name label is hidden.
                            skillBtn.m_Com_Skill.m_Txt_Name.gameObject.SetActive(false);

                            skillBtn.collector.gameObject.SetActive(true);

                            magicCount++;
                        }
                    }
                }

                // With no usable magic the detail side is hidden and firstIndex stays -1, so it is
                // never used as an index.
                if (magicCount <= 0)
                {
                    HideCurrSkillInfo();
                }
                else
                {
                    // Triggers the first slot's click so the detail side shows that magic straight
                    // away.
                    m_SkillButtons[firstIndex].m_Com_Skill.OnClickSkill();
                }

                // The learn slot appears only outside battle and when free room remains: limit 5
                // with 3 magics shows it, limit 5 with 5 hides it.
                if (playerData.HaveSkillLimit > magicCount && !BattleDataHolder.IsInBattle)
                {
                    m_SkillButtons[15].collector.gameObject.SetActive(true);

                    m_SkillButtons[15].m_Com_Skill.Add((_param =>
                    {
                        UIManager.GetUIPanel<SkillLearnPanel>().Open();
                    }));

                    m_SkillButtons[15].m_Txt_SkillName.text = "学习技能";
                }
                else
                {
                    m_SkillButtons[15].collector.gameObject.SetActive(false);
                }

                m_Txt_Job.text = playerData.JobName;
                // The active variant slot adds one to both numbers; for example, 3 magics, limit 5
                // and the variant active gives "4/6".
                int nn = m_Com_Variant.collector.gameObject.activeSelf ? 1 : 0;
                m_Txt_SkillNum.text = string.Format("{0}/{1}", magicCount + nn, playerData.HaveSkillLimit + nn);
            }
        }
    }

    /// <summary>
    /// A null magic changes nothing. A magic with limitedUse hides the tech area and shows the
    /// no-skill text, and any other magic fills the tech widgets and the level/EXP header.
    /// </summary>
    public void ShowCurrSkillInfo(MagicData magic)
    {
        if (magic != null)
        {
            if (magic.limitedUse)
            {
                m_Obj_RightTitle.SetActive(false);
                m_URollv_Tech.gameObject.SetActive(false);
                m_Obj_NoSkillText.SetActive(true);
                m_Txt_SkillDescribe.gameObject.SetActive(false);
                return;
            }

            bool hadTech = false;

            // Binds one tech widget per entry in magic.techs, passing null entries on to SetData
            // as they are.
            for (int i = 0; i < magic.techs.Length; i++)
            {
                Com_Tech tech = m_BtnTechs[i];
                // The closure captures this iteration's widget, so after TechCallBack it moves the
                // single tech highlight onto that widget.
                tech.SetData(m_Uid, magic, magic.techs[i], ((_magic, _tech) => 
                {
                    TechCallBack(_magic, _tech);

                    if(m_techSelectObj != null)
                    {
                        m_techSelectObj.SetActive(false);
                    }
                    m_techSelectObj = tech.m_Img_Select.gameObject;
                    m_techSelectObj.SetActive(true);
                }));

                // The tech list, title and description show only if at least one non-null tech has
                // Use set.
                if (magic.techs[i] != null && magic.techs[i].Use)
                {
                    hadTech = true;
                }

                // Clicks the first tech widget once it is bound, so a tech starts out selected.
                if (i == 0)
                {
                    tech.OnClickBtn();
                }
            }

            this.m_Txt_RightSkillName.text = magic.name;
            this.m_Com_RightSkill.SetSkillIcon(magic.skillId);
            this.m_Com_RightSkill.m_Txt_Level.text = string.Format("{0}", magic.level);
            // The level is compared with the tech count: the variant magic (level 1, ten techs)
            // isn't max, so it shows "1/1".
            if (magic.level >= magic.techs.Length)
            {
                m_Sld_SkillEXPSlider.value = 1;
                m_Txt_SkillEXPValue.text = "Max";
            }
            else
            {
                // A nextExp of zero fills the bar instead of dividing by zero; otherwise Exp 30 of
                // 120 gives a value of 0.25.
                if (magic.nextExp == 0)
                {
                    m_Sld_SkillEXPSlider.value = 1;
                }
                else
                {
                    m_Sld_SkillEXPSlider.value = ((float)magic.Exp) / ((float)magic.nextExp);
                }
                m_Txt_SkillEXPValue.text = string.Format("{0}/{1}", magic.Exp, magic.nextExp);
            }

            // Title, tech list and description appear together, and the no-skill text takes their
            // place when there's no tech.
            m_Obj_RightTitle.SetActive(hadTech);
            m_URollv_Tech.gameObject.SetActive(hadTech);
            m_Txt_SkillDescribe.gameObject.SetActive(hadTech);

            m_Obj_NoSkillText.SetActive(!hadTech);
        }
    }

    /// <summary>
    /// Stores the selection for UseTechCallback and shows the tech's Memo; if either argument is
    /// null, neither happens.
    /// </summary>
    private void TechCallBack(MagicData data1, Proto_TechData data2)
    {
        if(data1 == null || data2 == null)
        {
            return;
        }

        m_Txt_SkillDescribe.text = data2.Memo;

        m_magicData = data1;
        m_techData = data2;

        // Only the skill ids listed here show the use button; every other skill hides it.
        if(data1.skillId == 223 || data1.skillId == 224 || data1.skillId == 9999 || data1.skillId == 1009 || data1.skillId == 260)
        {
            m_Btn_UseSkillBtn.gameObject.SetActive(true);

            // For skill 9999 the label follows the player's ReBirthView: 0 shows "使 用", and any
            // other value shows "取 消".
            if (data1.skillId == 9999)
            {
                PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
                string s = player.ReBirthView == 0 ? "使 用" : "取 消";
                m_Btn_UseSkillBtn.Title.text = s;
            }
            else
            {
                m_Btn_UseSkillBtn.Title.text = "使 用";
            }
        }
        else
        {
            m_Btn_UseSkillBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sends the action for the stored selection; with nothing stored, a click does nothing.
    /// </summary>
    private void UseTechCallback()
    {
        if(m_magicData == null || m_techData == null)
        {
            return;
        }

        // 变身技能
        if (m_magicData.skillId == 9999)
        {
            PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            // ReBirthView decides between action codes 61 and 62, sent with the player's current
            // location.
            int b = playerData.ReBirthView == 0 ? 61 : 62;
            Manager<RoleManager>.Instance.SendAction(PlayerDataHolder.location.x, PlayerDataHolder.location.y, b, m_Uid);
            return;
        }

        // Only techs whose field is NORMAL or NORMALMAP send a use request; other fields do
        // nothing here.
        TECH_FIELD field = (TECH_FIELD)m_techData.Field;
        if(field == TECH_FIELD.NORMALMAP || field == TECH_FIELD.NORMAL)
        {
            Manager<RoleManager>.Instance.SendUseTech(m_magicData.index, m_techData.Index, -1, m_Uid);
        }
    }

    /// <summary>
    /// Leaves the description text and the use button as they were.
    /// </summary>
    public void HideCurrSkillInfo()
    {
        m_Obj_RightTitle.gameObject.SetActive(false);
        m_URollv_Tech.gameObject.SetActive(false);
        m_Obj_NoSkillText.SetActive(true);
    }

    /// <summary>
    /// Reloads only while this panel's root is active, so events that come while it's hidden don't
    /// touch it.
    /// </summary>
    public void RefreshSkill()
    {
        if (collector.gameObject.activeSelf)
        {
            LoadSkills();
        }
    }

    /// <summary>
    /// Adds up requireSlot rather than counting magics, so this text can differ from LoadSkills':
    /// magics needing 1 and 2 slots show "3/limit".
    /// </summary>
    public void PlayerDataSkillUpdate()
    {
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);

        int curSlotCount = 0;
        for (int i = 0; i < 15; i++)
        {
            // TryGetValue leaves the magic null for a missing key, so that key adds nothing.
            var magics = PlayerDataHolder.GetMagicDatasFromUid(m_Uid);
            magics.TryGetValue(i, out MagicData magic);
            if (magic != null && magic.useFlag == 1)
            {
                curSlotCount = curSlotCount + magic.requireSlot;
            }
        }
        int nn = m_Com_Variant.collector.gameObject.activeSelf ? 1 : 0;
        m_Txt_SkillNum.text = string.Format("{0}/{1}", curSlotCount + nn, player.HaveSkillLimit + nn);
        // Uses the same rule as LoadSkills: the add button shows while the limit is below 15.
        m_Btn_Add.gameObject.SetActive(player.HaveSkillLimit < 15);
    }

    #region 变身
    /// <summary>
    /// Moves the shared slot highlight onto the variant slot and shows the synthetic magic built by
    /// InitVariantData.
    /// </summary>
    private void OnClickVariantCallback()
    {
        if (m_NowSelect != null)
        {
            m_NowSelect.SetActive(false);
        }
        m_NowSelect = m_Com_Variant.m_Obj_Select;
        m_NowSelect.SetActive(true);

        ShowCurrSkillInfo(m_VariantMagic);
    }

    private void InitVariantData()
    {
        // Creates a new instance on each call, so the variant's details are rebuilt whenever
        // CheckVariant finds the card.
        m_VariantMagic = new MagicData();
        m_VariantMagic.skillId = 9999;
        m_VariantMagic.level = 1;
        m_VariantMagic.maxLevel = 1;
        m_VariantMagic.Exp = 1;
        m_VariantMagic.nextExp = 1;
        // 技能数组
        m_VariantMagic.techs = new Proto_TechData[10];
        Proto_TechData tech1 = new Proto_TechData();
        tech1.Use = true;
        tech1.Name = "变身";
        tech1.Level = 1;
        tech1.Fp = 0;
        tech1.Flg = true;
        tech1.Memo = "变身后能提高生产技能效率";
        m_VariantMagic.techs[0] = tech1;
    }
    #endregion

    /// <summary>
    /// Both branches run only for this panel's uid; the use label is refreshed only while the
    /// variant magic is the stored selection.
    /// </summary>
    void OnPlayerDataChanged(string uid)
    {
        if(uid == m_Uid)
        {
            if(m_magicData?.skillId == 9999)
            {
                PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
                string s = player.ReBirthView == 0 ? "使 用" : "取 消";
                m_Btn_UseSkillBtn.Title.text = s;
            }
        }

        if (uid == m_Uid)
        {
            // Refreshes the slot count text and the add button without rebuilding the slots.
            PlayerDataSkillUpdate();
        }
    }

    /// <summary>
    /// The variant slot shows only in the advanced build, when item entry 7 is in use and its item
    /// id lies between 9300 and 9339 inclusive.
    /// </summary>
    private void CheckVariant()
    {
        if(AppManager.IsAdvancedVerSion)
        {
            ItemData dataItem = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[7];
            // 有个人金牌变身卡
            if (dataItem != null && dataItem.useFlag == 1 && dataItem.data.Id >= 9300 && dataItem.data.Id <= 9339)
            {
                m_Com_Variant.collector.gameObject.SetActive(true);
                // Wires the click and builds m_VariantMagic only when the slot becomes visible.
                m_Com_Variant.m_Com_Skill.Button.onClick.AddListener(OnClickVariantCallback);
                InitVariantData();
            }
            else
            {
                m_Com_Variant.collector.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Com_Variant.collector.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reacts only to SKILL_EXCHANGE; other role events are ignored.
    /// </summary>
    private void OnSkillEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.SKILL_EXCHANGE)
        {
            RefreshSkill();
        }
    }
}
