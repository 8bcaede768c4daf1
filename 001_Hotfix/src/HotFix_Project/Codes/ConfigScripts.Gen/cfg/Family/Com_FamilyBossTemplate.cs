/*
 * Shows one family boss card in a selectable list. OnInit wraps the exported pet animator in a
 * UICharacterEntity that displays the boss, then wires the award-box and card buttons. SetData
 * looks up the enemy by the config's first BossId. It then reads this card's slot in
 * Proto_FamilyBossInfo, where one index selects both the BossHp entry and the AwardFlag bit. A
 * living boss shows an HP bar; a defeated one shows the defeat marker and, unless its award bit is
 * set, the award box. Card clicks report the index through the stored action, and the owner drives
 * SetSelect.
 */
using System;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// UI组件 - Com_FamilyBossTemplate
/// </summary>
public class Com_FamilyBossTemplate : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familybosstemplate.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - Txt_Title
    /// </summary>
    public TextMeshProUGUI m_Txt_Title;
    /// <summary>
    /// 成员 - Com_PetAnimator
    /// </summary>
    public Com_PetAnimator m_Com_PetAnimator;
    /// <summary>
    /// 成员 - Btn_AwardBox
    /// </summary>
    public CustomButton m_Btn_AwardBox;
    /// <summary>
    /// 成员 - Img_RedDot
    /// </summary>
    public Image m_Img_RedDot;
    /// <summary>
    /// 成员 - Obj_HPSliderBg
    /// </summary>
    public GameObject m_Obj_HPSliderBg;
    /// <summary>
    /// 成员 - Img_HPSlider
    /// </summary>
    public Image m_Img_HPSlider;
    /// <summary>
    /// 成员 - Txt_HPSlider
    /// </summary>
    public TextMeshProUGUI m_Txt_HPSlider;
    /// <summary>
    /// 成员 - Obj_Defeat
    /// </summary>
    public GameObject m_Obj_Defeat;
    /// <summary>
    /// 成员 - Img_Select
    /// </summary>
    public Image m_Img_Select;
    /// <summary>
    /// 成员 - Btn_Click
    /// </summary>
    public CustomButton m_Btn_Click;

    public int m_Index;
    private Action<int> m_Action;
    private cfg.Family.FamilyBossConfig m_Config;
    private UICharacterEntity mBossEntity;

    private void OnInit()
    {
        // The entity is built from m_Com_PetAnimator, so this must run after that field is
        // initialised in InitGeneralObjects.
        mBossEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_Btn_AwardBox.onClick.AddListener(OnClickAwardBoxCallback);
        m_Btn_Click.onClick.AddListener(OnClickClickCallback);
    }

    private void OnClear()
    {
        m_Action = null;
        m_Config = null;
        // ClearGeneralObjects calls OnClear before clearing the animator, so the entity is
        // destroyed while its displayer still exists.
        mBossEntity.Destroy();
        mBossEntity = null;
    }

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Txt_Title = objs[0] as TextMeshProUGUI;
        this.m_Com_PetAnimator = new Com_PetAnimator();
        var ui1 = objs[1] as ExportUI;
        this.m_Com_PetAnimator.InitGeneralObjects(ui1);
        this.m_Btn_AwardBox = objs[2] as CustomButton;
        this.m_Img_RedDot = objs[3] as Image;
        this.m_Obj_HPSliderBg = objs[4] as GameObject;
        this.m_Img_HPSlider = objs[5] as Image;
        this.m_Txt_HPSlider = objs[6] as TextMeshProUGUI;
        this.m_Obj_Defeat = objs[7] as GameObject;
        this.m_Img_Select = objs[8] as Image;
        this.m_Btn_Click = objs[9] as CustomButton;
        this.OnInit();
    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        collector = null;
        this.m_Txt_Title = null;
        this.m_Com_PetAnimator.ClearGeneralObjects();
        this.m_Com_PetAnimator = null;
        this.m_Btn_AwardBox = null;
        this.m_Img_RedDot = null;
        this.m_Obj_HPSliderBg = null;
        this.m_Img_HPSlider = null;
        this.m_Txt_HPSlider = null;
        this.m_Obj_Defeat = null;
        this.m_Img_Select = null;
        this.m_Btn_Click = null;
        
    }

    public void SetData(cfg.Family.FamilyBossConfig config, int index, Proto_FamilyBossInfo info, Action<int> action)
    {
        m_Config = config;
        m_Index = index;
        m_Action = action;
        cfg.Pet.EnemyCommBaseConfig enemy = Manager<PetManager>.Instance.EnemyData[config.BossId[0]];
        m_Txt_Title.text = enemy.ETNAME;
        mBossEntity.SetData(enemy.ETIMGNUMBER, false, -1);
        // Any HP above zero counts as alive; zero or below takes the defeated branch.
        if (info.BossHp[index] > 0)
        {
            m_Obj_HPSliderBg.SetActive(true);
            m_Obj_Defeat.SetActive(false);
            m_Txt_HPSlider.text = string.Format("{0}/{1}", info.BossHp[index], config.MaxHp);
            // The cast to float avoids integer division, which would give 0 for any partial HP.
            // For example, 300 of 1200 gives fillAmount 0.25 and the text "300/1200".
            m_Img_HPSlider.fillAmount = (float)info.BossHp[index] / config.MaxHp;
            // While the boss lives, the award box is both disabled and hidden, with its red dot
            // off.
            m_Btn_AwardBox.enabled = false;
            m_Img_RedDot.gameObject.SetActive(false);
            m_Btn_AwardBox.gameObject.SetActive(false);
            return;
        }
        m_Obj_HPSliderBg.SetActive(false);
        m_Obj_Defeat.SetActive(true);
        m_Btn_AwardBox.enabled = true;
        m_Img_RedDot.gameObject.SetActive(true);
        // A set bit hides the award box. The red dot is switched on whatever this bit holds.
        bool received = GetAwardFlag(info.AwardFlag, index);
        m_Btn_AwardBox.gameObject.SetActive(!received);
    }

    private bool GetAwardFlag(int awardFlag, int index)
    {
        // Tests bit number index of awardFlag. For awardFlag 5 (binary 101), index 0 and index 2
        // give true, and index 1 gives false.
        return ((awardFlag >> index) & 1) == 1;
    }

    public void SetSelect(bool isSelect)
    {
        m_Img_Select.gameObject.SetActive(isSelect);
    }

    private void OnClickAwardBoxCallback()
    {
        // Sends the config's Index as a string, not the card's list position m_Index.
        Manager<FamilyManager>.Instance.SendFamily("领取BOSS奖励", 0, m_Config.Index.ToString(), "", "", 0);
    }

    private void OnClickClickCallback()
    {
        m_Action?.Invoke(m_Index);
    }
}
