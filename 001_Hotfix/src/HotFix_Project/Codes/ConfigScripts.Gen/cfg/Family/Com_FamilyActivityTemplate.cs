/*
 * Shows one family activity entry. SetData stores a FamilyActivityConfig, loads its large image
 * and title, and for the activity named "公会争霸赛" relabels the three common buttons with zone names.
 * InitGeneralObjects fills the fields from the collector's ReferenceMap, then OnInit attaches the
 * four button handlers, all of which read m_Config. The submit button either reveals m_Obj_More
 * for that activity or passes the config's NpcType to FamilyManager.SendFamily. The three common
 * buttons pass zone 1, 2 or 3 to SendFamilyBattle. After either call, FamilyMainPanel is closed if
 * it is showing.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// UI组件 - Com_FamilyActivityTemplate
/// </summary>
public class Com_FamilyActivityTemplate : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familyactivitytemplate.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - Img_Icon
    /// </summary>
    public Image m_Img_Icon;
    /// <summary>
    /// 成员 - Txt_Title
    /// </summary>
    public TextMeshProUGUI m_Txt_Title;
    /// <summary>
    /// 成员 - Btn_Submit
    /// </summary>
    public CustomButton m_Btn_Submit;
    /// <summary>
    /// 成员 - Obj_More
    /// </summary>
    public GameObject m_Obj_More;
    /// <summary>
    /// 成员 - Btn_Common1
    /// </summary>
    public CustomButton m_Btn_Common1;
    /// <summary>
    /// 成员 - Btn_Common2
    /// </summary>
    public CustomButton m_Btn_Common2;
    /// <summary>
    /// 成员 - Btn_Common3
    /// </summary>
    public CustomButton m_Btn_Common3;

    private cfg.Family.FamilyActivityConfig m_Config;
    private int m_TimeId;

    private void OnInit()
    {
        // Listeners are attached once per InitGeneralObjects call. Every handler reads m_Config,
        // which only SetData assigns.
        m_Btn_Submit.onClick.AddListener(OnClcikSubmitCallback);
        m_Btn_Common1.onClick.AddListener(OnClickCommon1Callback);
        m_Btn_Common2.onClick.AddListener(OnClickCommon2Callback);
        m_Btn_Common3.onClick.AddListener(OnClickCommon3Callback);
    }

    private void OnClear()
    {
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
        // Only a GameObject that carries a ReferenceCollector gets initialised; otherwise no field
        // is touched.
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
        // ReferenceMap indices 0 to 6 must follow the prefab's export order. An entry of another
        // type becomes null through the as cast.
        var objs = collector.ReferenceMap;
        this.m_Img_Icon = objs[0] as Image;
        this.m_Txt_Title = objs[1] as TextMeshProUGUI;
        this.m_Btn_Submit = objs[2] as CustomButton;
        this.m_Obj_More = objs[3] as GameObject;
        this.m_Btn_Common1 = objs[4] as CustomButton;
        this.m_Btn_Common2 = objs[5] as CustomButton;
        this.m_Btn_Common3 = objs[6] as CustomButton;
        this.OnInit();
    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        collector = null;
        this.m_Img_Icon = null;
        this.m_Txt_Title = null;
        this.m_Btn_Submit = null;
        this.m_Obj_More = null;
        this.m_Btn_Common1 = null;
        this.m_Btn_Common2 = null;
        this.m_Btn_Common3 = null;
        
    }

    public void SetData(cfg.Family.FamilyActivityConfig config)
    {
        m_Config = config;
        // The sprite path is the fixed folder plus ImageName plus ".png"; for example, ImageName
        // "act01" gives ".../UIBigImage/act01.png".
        m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/SpriteBG/UIBigImage/" + m_Config.ImageName + ".png", null, false, true);
        m_Txt_Title.text = m_Config.ActivityName;
        // Only this one activity name switches the common buttons to zone labels. Other activities
        // keep the labels the prefab already has.
        if (m_Config.ActivityName == "公会争霸赛")
        {
            m_Btn_Common1.Title.text = "东区";
            m_Btn_Common2.Title.text = "西区";
            m_Btn_Common3.Title.text = "南区";
        }
    }

    private void OnClcikSubmitCallback()
    {
        // For the zone-based activity, the submit button only opens the zone choice and sends
        // nothing; the zone buttons do the sending.
        if (m_Config.ActivityName == "公会争霸赛")
        {
            m_Obj_More.gameObject.SetActive(true);
            return;
        }
        // For every other activity, NpcType is sent as a string with the "NPC传送" action.
        // Afterwards the family main panel is closed if its state is Show.
        Manager<FamilyManager>.Instance.SendFamily("NPC传送", 0, m_Config.NpcType.ToString(), "", "", 0);
        FamilyMainPanel panel = UIManager.GetUIPanel<FamilyMainPanel>();
        if (panel.eUIState == EUIState.Show)
        {
            panel.Close();
        }
    }

    private void OnTaskCallback(int type)
    {
    }

    private void OnClickCommon1Callback()
    {
        if (m_Config.ActivityName == "公会争霸赛")
        {
            // The zone number (1 here, 2 and 3 in the sibling handlers) is the only argument that
            // differs between the three buttons. For any other activity these clicks do nothing.
            Manager<FamilyManager>.Instance.SendFamilyBattle("传送管理员", -1, 1, "", "", 0, 0);
            FamilyMainPanel panel = UIManager.GetUIPanel<FamilyMainPanel>();
            if (panel.eUIState == EUIState.Show)
            {
                panel.Close();
            }
        }
    }

    private void OnClickCommon2Callback()
    {
        if (m_Config.ActivityName == "公会争霸赛")
        {
            Manager<FamilyManager>.Instance.SendFamilyBattle("传送管理员", -1, 2, "", "", 0, 0);
            FamilyMainPanel panel = UIManager.GetUIPanel<FamilyMainPanel>();
            if (panel.eUIState == EUIState.Show)
            {
                panel.Close();
            }
        }
    }

    private void OnClickCommon3Callback()
    {
        if (m_Config.ActivityName == "公会争霸赛")
        {
            Manager<FamilyManager>.Instance.SendFamilyBattle("传送管理员", -1, 3, "", "", 0, 0);
            FamilyMainPanel panel = UIManager.GetUIPanel<FamilyMainPanel>();
            if (panel.eUIState == EUIState.Show)
            {
                panel.Close();
            }
        }
    }
}
