/*
 * Shows a pop-up with one skill's details, placed by anchors, position and pivot carried in the
 * SkillData. Open(SkillData) stores the data and then opens the panel. OnShow subscribes to
 * SkillManager events and fills the labels from that stored data, so opening through the
 * parameterless Open leaves nothing to show. The panel closes itself on the manager's exit event
 * or when a left click lands outside the main frame. OnDestroy unsubscribes and drops the data.
 */
using cfg;
using cfg.Skill;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class SkillPanel : UIPanel, IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/skillpanel.prefab";
        public ReferenceCollector collector;
        public GameObject m_Obj_Main;
        public Image m_Img_Back;
        public Com_Skill m_Com_Skill;
        public TMPro.TextMeshProUGUI m_Txt_Name;
        public GameObject m_Obj_Level;
        public TMPro.TextMeshProUGUI m_Txt_Level;
        public TMPro.TextMeshProUGUI m_Txt_Type;
        public GameObject m_Obj_Memo;
        public TMPro.TextMeshProUGUI m_Txt_Mp;
        public TMPro.TextMeshProUGUI m_Txt_Memo;

        private MEventHandle m_MEventHandle;
        private SkillData m_Info;

        public string GetResPath()
        {
            return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
            var _collector = collectorObj.GetComponent<ReferenceCollector>();
            if (_collector != null)
            {
                InitGeneralObjects(_collector);
            }
        }

        /// <summary>
        /// Collector order is: main frame, background, skill icon component (bound through its own
        /// ExportUI), name, level group, level text, type, memo group, mp text, memo text.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Obj_Main = objs[0] as GameObject;
            m_Img_Back = objs[1] as Image;
            m_Com_Skill = new Com_Skill();
            m_Com_Skill.InitGeneralObjects(objs[2] as ExportUI);
            m_Txt_Name = objs[3] as TMPro.TextMeshProUGUI;
            m_Obj_Level = objs[4] as GameObject;
            m_Txt_Level = objs[5] as TMPro.TextMeshProUGUI;
            m_Txt_Type = objs[6] as TMPro.TextMeshProUGUI;
            m_Obj_Memo = objs[7] as GameObject;
            m_Txt_Mp = objs[8] as TMPro.TextMeshProUGUI;
            m_Txt_Memo = objs[9] as TMPro.TextMeshProUGUI;
        }

        /// <summary>
        /// The nested skill icon wrapper is cleared before its reference is dropped, so its own
        /// bindings are released as well.
        /// </summary>
        public void ClearGeneralObjects()
        {
            collector = null;
            m_Obj_Main = null;
            m_Img_Back = null;
            m_Com_Skill.ClearGeneralObjects();
            m_Com_Skill = null;
            m_Txt_Name = null;
            m_Obj_Level = null;
            m_Txt_Level = null;
            m_Txt_Type = null;
            m_Obj_Memo = null;
            m_Txt_Mp = null;
            m_Txt_Memo = null;
        }

        public SkillPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
        {
        }

        public void Open(SkillData info)
        {
            m_Info = info;
            Open();
        }

        protected override void OnShow()
        {
            // OnDestroy passes this handle to Remove. Losing it would leave OnEvent subscribed
            // after the panel is gone.
            m_MEventHandle = Manager<SkillManager>.Instance.OnEvent.Add(OnEvent);
            RefreshUI(m_Info);
        }

        protected override void OnDestroy()
        {
            Manager<SkillManager>.Instance.OnEvent.Remove(m_MEventHandle);
            m_MEventHandle = null;
            m_Info = null;
        }

        private void OnEvent(SKILL_EVENT_TYPE type, object _obj)
        {
            if (type == SKILL_EVENT_TYPE.EXIT_SKILLINFO)
            {
                Close();
            }
        }

        private void RefreshUI(SkillData info)
        {
            // The icon id is used both for the icon and as the key into the common skill table
            // that GetSkillType reads.
            m_Com_Skill.SetSkillIcon(info.icon);
            m_Txt_Name.text = info.name;
            m_Txt_Memo.text = info.memo;
            m_Txt_Level.text = info.level.ToString();
            m_Txt_Type.text = GetSkillType(info.icon);
            // A cost above zero prints with "fp" appended, so 30 gives "30fp". Zero or less blanks
            // the label.
            if (info.mp > 0)
            {
                m_Txt_Mp.text = info.mp.ToString() + "fp";
            }
            else
            {
                m_Txt_Mp.text = "";
            }
            // Anchors, position and pivot are copied from the data onto the main frame before
            // NeedUpdate is set, so the frame sits where the caller asked.
            var rectTrans = m_Obj_Main.GetComponent<RectTransform>();
            rectTrans.anchorMin = info.anchorMin;
            rectTrans.anchorMax = info.anchorMax;
            rectTrans.anchoredPosition = info.anchoredPosition;
            rectTrans.pivot = info.Pivot;
            NeedUpdate = true;
        }

        /// <summary>
        /// Maps the table's SKILLWHICHASSORT value to a display label: 0 gives the passive label, 2
        /// the production label, and both 1 and 3 the combat label. Any other value returns an
        /// empty string.
        /// </summary>
        private string GetSkillType(int id)
        {
            SkillCommConfig curData = Manager<ConfigManager>.Instance.GetTbCommSkillConfig().DataMap[id];
            string value = string.Empty;
            if (curData.SKILLWHICHASSORT == 0)
            {
                value = "被动技能";
            }
            else if (curData.SKILLWHICHASSORT == 1)
            {
                value = "战斗技能";
            }
            else if (curData.SKILLWHICHASSORT == 2)
            {
                value = "生产技能";
            }
            else if (curData.SKILLWHICHASSORT == 3)
            {
                value = "战斗技能";
            }
            return value;
        }

        /// <summary>
        /// After the base update, a left-button press while the panel is active closes it, unless
        /// the pointer is inside the main frame's rect as seen by the UI camera. Clicks on the
        /// pop-up itself therefore keep it open.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if (gameObject.activeSelf && Input.GetMouseButtonDown(0))
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(
                    m_Obj_Main.GetComponent<RectTransform>(),
                    Input.mousePosition,
                    UIManager.UICamera) == false)
                {
                    Close();
                }
            }
        }
    }
}
