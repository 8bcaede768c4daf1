using System;
using cfg.Skill;
using TMPro;

/// <summary>
/// 学习技能面板(SkillLearnPanel)列表里的一项：一个可学技能，前往学习的地点
/// </summary>
public class Com_SkillLearnView : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/com_skilllearnview.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Message;
    public TextMeshProUGUI m_Txt_Fp;
    public TextMeshProUGUI m_Txt_Price;
    public TextMeshProUGUI m_Txt_Coordinate;
    public CustomButton m_Btn_Go;

    private StudySkillConfig m_Config;
    private Action<int, int, int> m_GoHandler;

    #region [Interface] - Auto-generated method. DO NOT EDIT.
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Img_Icon = objs[0] as UnityEngine.UI.Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_Message = objs[2] as TextMeshProUGUI;
        m_Txt_Fp = objs[3] as TextMeshProUGUI;
        m_Txt_Price = objs[4] as TextMeshProUGUI;
        m_Txt_Coordinate = objs[5] as TextMeshProUGUI;
        m_Btn_Go = objs[6] as CustomButton;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_Icon = null;
        this.m_Txt_Name = null;
        this.m_Txt_Message = null;
        this.m_Txt_Fp = null;
        this.m_Txt_Price = null;
        this.m_Txt_Coordinate = null;
        this.m_Btn_Go = null;
    }

    private void OnInit()
    {
        m_Btn_Go.onClick.AddListener(OnClickGo);
    }

    private void OnClear()
    {
        m_Btn_Go.onClick.RemoveListener(OnClickGo);
        m_Config = null;
        m_GoHandler = null;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.

    public void SetData(StudySkillConfig config, Action<int, int, int> goHandler)
    {
        m_Config = config;
        m_GoHandler = goHandler;
        m_Img_Icon.LoadSpriteFromProject(config.Icon);
        m_Txt_Name.text = config.Name;
        m_Txt_Message.text = config.Message;
        m_Txt_Fp.text = config.Fp.ToString();
        m_Txt_Price.text = config.Price.ToString();
        m_Txt_Coordinate.text = config.Coordinate;
    }

    private void OnClickGo()
    {
        if (m_Config != null)
        {
            m_GoHandler?.Invoke(m_Config.Floor, m_Config.X, m_Config.Y);
        }
    }
}
