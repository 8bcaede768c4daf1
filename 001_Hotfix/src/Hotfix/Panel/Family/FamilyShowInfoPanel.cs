/*
 * Shows the two families facing each other in a zone's guild battle, with the battle's date and
 * time. Open stores the battle data, and OnShow hooks the FamilyManager event and the background
 * close button before the first RefreshUI. A FamilyBattle event replaces the data and redraws the
 * panel, which reads the timer config and the two BattleFamily entries on each refresh.
 */
using System;
using Text = UnityEngine.UI.Text;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Transform = UnityEngine.Transform;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using DG.Tweening.Core;
using cfg;
using cfg.Active;


public class FamilyShowInfoPanel : UIPanel, IUIGeneral
{
     public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyshowinfopanel.prefab";
     public ReferenceCollector collector;
     public Button m_Btn_Background;
     public TextMeshProUGUI m_Txt_LeftFamilyName;
     public Image m_Img_LeftFamilyImage;
     public TextMeshProUGUI m_Txt_LeftPresidentName;
     public TextMeshProUGUI m_Txt_LeftCongregationNum;
     public TextMeshProUGUI m_Txt_LeftFamilyTxt;
     public TextMeshProUGUI m_Txt_RightFamilyName;
     public Image m_Img_RightFamilyImage;
     public TextMeshProUGUI m_Txt_RightPresidentName;
     public TextMeshProUGUI m_Txt_RightCongregationNum;
     public TextMeshProUGUI m_Txt_RightFamilyTxt;
     public TextMeshProUGUI m_Txt_Time;
    
     public string GetResPath()
    {
            return RESPATH;
    }

     public void InitGeneralObjects(GameObject collectorObj)
    {
            ReferenceCollector tCollector = collectorObj.GetComponent<ReferenceCollector>();
            if (tCollector != null)
            {
                    InitGeneralObjects(tCollector);
            }
    }

     /// <summary>
     /// Widgets are taken by fixed index from ReferenceMap, so indices 0 to 11 must follow the
     /// prefab collector's order; a mismatched slot becomes null through `as`.
     /// </summary>
     public void InitGeneralObjects(ReferenceCollector collector)
    {
            this.collector = collector;
            Object[] objs = collector.ReferenceMap;
            m_Btn_Background = objs[0] as Button;
            m_Txt_LeftFamilyName = objs[1] as TextMeshProUGUI;
            m_Img_LeftFamilyImage = objs[2] as Image;
            m_Txt_LeftPresidentName = objs[3] as TextMeshProUGUI;
            m_Txt_LeftCongregationNum = objs[4] as TextMeshProUGUI;
            m_Txt_LeftFamilyTxt = objs[5] as TextMeshProUGUI;
            m_Txt_RightFamilyName = objs[6] as TextMeshProUGUI;
            m_Img_RightFamilyImage = objs[7] as Image;
            m_Txt_RightPresidentName = objs[8] as TextMeshProUGUI;
            m_Txt_RightCongregationNum = objs[9] as TextMeshProUGUI;
            m_Txt_RightFamilyTxt = objs[10] as TextMeshProUGUI;
            m_Txt_Time = objs[11] as TextMeshProUGUI;
    }

     public void ClearGeneralObjects()
    {
            collector = null;
            m_Btn_Background = null;
            m_Txt_LeftFamilyName = null;
            m_Img_LeftFamilyImage = null;
            m_Txt_LeftPresidentName = null;
            m_Txt_LeftCongregationNum = null;
            m_Txt_LeftFamilyTxt = null;
            m_Txt_RightFamilyName = null;
            m_Img_RightFamilyImage = null;
            m_Txt_RightPresidentName = null;
            m_Txt_RightCongregationNum = null;
            m_Txt_RightFamilyTxt = null;
            m_Txt_Time = null;
    }





    private Proto_SC_FamilyBattle m_Data;

    public FamilyShowInfoPanel()
         : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None) { customRepelGroupId = (int)EUIRepelGroup.ALL; }

    /// <summary>
    /// The data is stored first because RefreshUI, reached from OnShow, dereferences m_Data, its
    /// BattleTime and its BattleFamily without null checks.
    /// </summary>
    public void Open(Proto_SC_FamilyBattle data)
    {
        m_Data = data;
        base.Open();
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEventCallback));
        // Clicking the background closes the panel.
        m_Btn_Background.onClick.AddListener(Close);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Data = null;
    }

    /// <summary>
    /// Uses the first "fighter" timer entry for this zone only to pick the date; the hour and
    /// minute come from BattleTime. For example, BattleTime {20, 5} prints "20:05" after the month
    /// and day. When no entry matches, the time text keeps its previous value. BattleFamily must
    /// hold at least two entries: index 0 fills the left side and index 1 fills the right.
    /// </summary>
    private void RefreshUI()
    {
        foreach (var item in Manager<FamilyManager>.Instance.FamilyBattleTimerConfig)
        {
            if (item.Land == m_Data.Zone && item.State == "fighter")
            {
                DateTime time = TimeManager.GetNearestDateByWeek(item.Timer["wday"], item.Timer["hour"]);
                m_Txt_Time.text = string.Format("{0}-{1} {2:00}:{3:00}", time.Month, time.Day, 
                    m_Data.BattleTime[0], m_Data.BattleTime[1]);
                break;
            }
        }


        m_Txt_LeftFamilyName.text = m_Data.BattleFamily[0].FamilyName;
        m_Txt_LeftPresidentName.text = m_Data.BattleFamily[0].LeaderName;
        m_Txt_LeftCongregationNum.text = string.Format("{0}/{1}", m_Data.BattleFamily[0].FamilyNum, m_Data.BattleFamily[0].FamilyMaxNum);
        m_Txt_LeftFamilyTxt.text = m_Data.BattleFamily[0].FamilyName;
        // Icons are loaded by image number, so FamilyImage 7 resolves to "familyIcon_7.png" in the
        // family atlas folder.
        SpriteLoaderExtension.LoadSpriteFromProject(m_Img_LeftFamilyImage, string.Format("assets/res/art/ui/atlastex/family/familyIcon_{0}.png",
            m_Data.BattleFamily[0].FamilyImage), null, false, true);
        m_Txt_RightFamilyName.text = m_Data.BattleFamily[1].FamilyName;
        m_Txt_RightPresidentName.text = m_Data.BattleFamily[1].LeaderName;
        m_Txt_RightCongregationNum.text = string.Format("{0}/{1}", m_Data.BattleFamily[1].FamilyNum, m_Data.BattleFamily[1].FamilyMaxNum);
        m_Txt_RightFamilyTxt.text = m_Data.BattleFamily[1].FamilyName;
        SpriteLoaderExtension.LoadSpriteFromProject(m_Img_RightFamilyImage, string.Format("assets/res/art/ui/atlastex/family/familyIcon_{0}.png",
            m_Data.BattleFamily[1].FamilyImage), null, false, true);
    }

    /// <summary>
    /// Only FamilyBattle events are handled. Their payload is cast straight to
    /// Proto_SC_FamilyBattle and replaces the shown data before a full redraw.
    /// </summary>
    private void OnEventCallback(FamilyEventType type, object rObj)
    {
        if (type == FamilyEventType.FamilyBattle)
        {
            m_Data = (Proto_SC_FamilyBattle)rObj;
            RefreshUI();
        }
    }
}
