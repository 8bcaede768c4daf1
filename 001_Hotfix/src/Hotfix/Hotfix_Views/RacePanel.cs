/*
 * Shows a race-relationship chart: a grid of race buttons and, when one is clicked, which other
 * races are highlighted and which half/full markers appear. InitGeneralObjects fills every field
 * from fixed ReferenceMap slots, OnShow builds three parallel nine-entry arrays (race modules,
 * half markers, full markers) and wires each race button, and OnClickRace reads the relationship
 * config for the clicked position and sets brightness and marker visibility for all nine races.
 * The position in raceList serves as the array index for m_Half and m_Full and as the config
 * lookup key. The `selected` field carries the highlighted position between clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cfg;
using cfg.Pet;
using DG.Tweening;

public class RacePanel : UIPanel, IUIGeneral
{
        public const string RESPATH = "assets/res/prefabs/ui/panels/racepanel/racepanel.prefab";
        public ReferenceCollector collector;
        public CustomButton m_Btn_Close;
        public TMPro.TextMeshProUGUI m_Txt_Title;
        public GameObject m_Obj_TabList;
        public CustomToggle m_Tog_Tab_1;
        public CustomToggle m_Tog_Tab_2;
        public CustomToggle m_Tog_Tab_3;
        public CustomToggle m_Tog_Tab_4;
        public CustomToggle m_Tog_Tab_5;
        public Com_Mulit m_Com_Mulit;
        public GameObject m_Obj_Default;
        public GameObject m_Obj_Half0;
        public GameObject m_Obj_Half4;
        public GameObject m_Obj_Half5;
        public GameObject m_Obj_Half7;
        public GameObject m_Obj_Half1;
        public GameObject m_Obj_Half6;
        public GameObject m_Obj_Half3;
        public GameObject m_Obj_Half2;
        public GameObject m_Obj_Half8;
        public GameObject m_Obj_Full8;
        public GameObject m_Obj_Full7;
        public GameObject m_Obj_Full1;
        public GameObject m_Obj_Full3;
        public GameObject m_Obj_Full0;
        public GameObject m_Obj_Full5;
        public GameObject m_Obj_Full4;
        public GameObject m_Obj_Full2;
        public GameObject m_Obj_Full6;
        public Com_RaceModule m_Com_Demon;
        public Com_RaceModule m_Com_Human;
        public Com_RaceModule m_Com_Insect;
        public Com_RaceModule m_Com_Botany;
        public Com_RaceModule m_Com_Special;
        public Com_RaceModule m_Com_Dragon;
        public Com_RaceModule m_Com_Animal;
        public Com_RaceModule m_Com_Fly;
        public Com_RaceModule m_Com_WalkingDead;
        public Com_RaceModule m_Com_Metal;
        public Com_Currency m_Currency;
        /// <summary>
        /// Filled in OnShow; position i here matches m_Half[i], m_Full[i] and config key i.
        /// </summary>
        private Com_RaceModule[] raceList;
        private GameObject[] m_Half;
        private GameObject[] m_Full;
        /// <summary>
        /// Position in raceList whose select marker is on, with -1 meaning none; OnClickRace uses
        /// it to turn off the previous marker.
        /// </summary>
        private int selected;
        public string GetResPath()
        {
            return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
            ReferenceCollector uiRefs = collectorObj.GetComponent<ReferenceCollector>();
            if (uiRefs != null)
            {
                InitGeneralObjects(uiRefs);
            }
        }

        /// <summary>
        /// Every slot index must match the order in the prefab's ReferenceCollector; nested
        /// components are new wrapper objects initialised from their ExportUI slot, not views
        /// stored in the map.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            UnityEngine.Object[] objects = collector.ReferenceMap;
            m_Btn_Close = objects[0] as CustomButton;
            m_Txt_Title = objects[1] as TMPro.TextMeshProUGUI;
            m_Obj_TabList = objects[2] as GameObject;
            m_Tog_Tab_1 = objects[3] as CustomToggle;
            m_Tog_Tab_2 = objects[4] as CustomToggle;
            m_Tog_Tab_3 = objects[5] as CustomToggle;
            m_Tog_Tab_4 = objects[6] as CustomToggle;
            m_Tog_Tab_5 = objects[7] as CustomToggle;
            m_Com_Mulit = new Com_Mulit();
            m_Com_Mulit.InitGeneralObjects(objects[8] as ExportUI);
            m_Obj_Default = objects[9] as GameObject;
            m_Obj_Half0 = objects[10] as GameObject;
            m_Obj_Half4 = objects[11] as GameObject;
            m_Obj_Half5 = objects[12] as GameObject;
            m_Obj_Half7 = objects[13] as GameObject;
            m_Obj_Half1 = objects[14] as GameObject;
            m_Obj_Half6 = objects[15] as GameObject;
            m_Obj_Half3 = objects[16] as GameObject;
            m_Obj_Half2 = objects[17] as GameObject;
            m_Obj_Half8 = objects[18] as GameObject;
            m_Obj_Full8 = objects[19] as GameObject;
            m_Obj_Full7 = objects[20] as GameObject;
            m_Obj_Full1 = objects[21] as GameObject;
            m_Obj_Full3 = objects[22] as GameObject;
            m_Obj_Full0 = objects[23] as GameObject;
            m_Obj_Full5 = objects[24] as GameObject;
            m_Obj_Full4 = objects[25] as GameObject;
            m_Obj_Full2 = objects[26] as GameObject;
            m_Obj_Full6 = objects[27] as GameObject;
            m_Com_Demon = new Com_RaceModule();
            m_Com_Demon.InitGeneralObjects(objects[28] as ExportUI);
            m_Com_Human = new Com_RaceModule();
            m_Com_Human.InitGeneralObjects(objects[29] as ExportUI);
            m_Com_Insect = new Com_RaceModule();
            m_Com_Insect.InitGeneralObjects(objects[30] as ExportUI);
            m_Com_Botany = new Com_RaceModule();
            m_Com_Botany.InitGeneralObjects(objects[31] as ExportUI);
            m_Com_Special = new Com_RaceModule();
            m_Com_Special.InitGeneralObjects(objects[32] as ExportUI);
            m_Com_Dragon = new Com_RaceModule();
            m_Com_Dragon.InitGeneralObjects(objects[33] as ExportUI);
            m_Com_Animal = new Com_RaceModule();
            m_Com_Animal.InitGeneralObjects(objects[34] as ExportUI);
            m_Com_Fly = new Com_RaceModule();
            m_Com_Fly.InitGeneralObjects(objects[35] as ExportUI);
            m_Com_WalkingDead = new Com_RaceModule();
            m_Com_WalkingDead.InitGeneralObjects(objects[36] as ExportUI);
            m_Com_Metal = new Com_RaceModule();
            m_Com_Metal.InitGeneralObjects(objects[37] as ExportUI);
            m_Currency = new Com_Currency();
            m_Currency.InitGeneralObjects(objects[38] as ExportUI);
        }

        /// <summary>
        /// The nested components are cleared before their references are dropped, so a second call
        /// without a new InitGeneralObjects would dereference null and throw.
        /// </summary>
        public void ClearGeneralObjects()
        {
            this.collector = null;
            m_Btn_Close = null;
            m_Txt_Title = null;
            m_Obj_TabList = null;
            m_Tog_Tab_1 = null;
            m_Tog_Tab_2 = null;
            m_Tog_Tab_3 = null;
            m_Tog_Tab_4 = null;
            m_Tog_Tab_5 = null;
            m_Com_Mulit.ClearGeneralObjects();
            m_Com_Mulit = null;
            m_Obj_Default = null;
            m_Obj_Half0 = null;
            m_Obj_Half4 = null;
            m_Obj_Half5 = null;
            m_Obj_Half7 = null;
            m_Obj_Half1 = null;
            m_Obj_Half6 = null;
            m_Obj_Half3 = null;
            m_Obj_Half2 = null;
            m_Obj_Half8 = null;
            m_Obj_Full8 = null;
            m_Obj_Full7 = null;
            m_Obj_Full1 = null;
            m_Obj_Full3 = null;
            m_Obj_Full0 = null;
            m_Obj_Full5 = null;
            m_Obj_Full4 = null;
            m_Obj_Full2 = null;
            m_Obj_Full6 = null;
            m_Com_Demon.ClearGeneralObjects();
            m_Com_Demon = null;
            m_Com_Human.ClearGeneralObjects();
            m_Com_Human = null;
            m_Com_Insect.ClearGeneralObjects();
            m_Com_Insect = null;
            m_Com_Botany.ClearGeneralObjects();
            m_Com_Botany = null;
            m_Com_Special.ClearGeneralObjects();
            m_Com_Special = null;
            m_Com_Dragon.ClearGeneralObjects();
            m_Com_Dragon = null;
            m_Com_Animal.ClearGeneralObjects();
            m_Com_Animal = null;
            m_Com_Fly.ClearGeneralObjects();
            m_Com_Fly = null;
            m_Com_WalkingDead.ClearGeneralObjects();
            m_Com_WalkingDead = null;
            m_Com_Metal.ClearGeneralObjects();
            m_Com_Metal = null;
            m_Currency.ClearGeneralObjects();
            m_Currency = null;
        }

        /// <summary>
        /// Registers on the middle UI layer and joins the ALL repel group.
        /// </summary>
        public RacePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
        {
            customRepelGroupId = (int)EUIRepelGroup.ALL;
        }

        /// <summary>
        /// Runs each time the panel is shown and rebuilds the three arrays from fields that
        /// InitGeneralObjects must already have filled.
        /// </summary>
        protected override void OnShow()
        {
            m_Btn_Close.onClick.AddListener(Close);
            m_Txt_Title.text = $"种族克制";
            raceList = new Com_RaceModule[] {m_Com_Human,m_Com_Dragon,m_Com_WalkingDead,m_Com_Fly,m_Com_Insect,m_Com_Botany,m_Com_Animal,m_Com_Special,m_Com_Metal};
            m_Half = new GameObject[]{m_Obj_Half0,m_Obj_Half1,m_Obj_Half2,m_Obj_Half3,m_Obj_Half4,m_Obj_Half5,m_Obj_Half6,m_Obj_Half7,m_Obj_Half8};
            m_Full = new GameObject[]{m_Obj_Full0,m_Obj_Full1,m_Obj_Full2,m_Obj_Full3,m_Obj_Full4,m_Obj_Full5,m_Obj_Full6,m_Obj_Full7,m_Obj_Full8};
            for(int i=0;i<raceList.Length;i++)
            {
                // Copy of the loop variable so each lambda keeps its own position rather than the
                // loop's final value.
                int index = i;
                raceList[i].button.onClick.AddListener(()=>OnClickRace(index));
                // Before any click, every race is drawn bright.
                raceList[i].ShowBright();
            }
        }

        protected override void OnDestroy()
        {
            selected = -1;
        }

        private void OnClickRace(int index)
        {
            // Hides the previous race's select marker before the new one is marked.
            if(selected != -1)
            {
                raceList[selected].m_Obj_Select.gameObject.SetActive(false);
            }
            selected = index;
            raceList[selected].m_Obj_Select.gameObject.SetActive(true);
            // The config is looked up by raceList position (Human 0, Dragon 1, and so on), so
            // table ids have to follow this array's order.
            var restraint = Manager<ConfigManager>.Instance.GetTbRaceRelationshipConfig().GetOrDefault(index);
            // Each race takes the first matching case: selected, BeHalfRestraint, BeFullRestraint,
            // HalfRestraint/FullRestraint, otherwise dimmed.
            for(int i=0;i<raceList.Length;i++)
            {
                // The clicked race shows both its half and full markers.
                if(i == index)
                {
                    raceList[i].ShowBright();
                    m_Half[i].gameObject.SetActive(true);
                    m_Full[i].gameObject.SetActive(true);
                    continue;
                }
                // For example, clicking position 2 with BeHalfRestraint 5 makes race 5 bright with
                // only its half marker; if 5 also equalled BeFullRestraint, this earlier case
                // would still win.
                if(i == restraint.BeHalfRestraint)
                {
                    raceList[i].ShowBright();
                    m_Half[i].gameObject.SetActive(true);
                    m_Full[i].gameObject.SetActive(false);
                    continue;
                }
                if(i == restraint.BeFullRestraint)
                {
                    raceList[i].ShowBright();
                    m_Half[i].gameObject.SetActive(false);
                    m_Full[i].gameObject.SetActive(true);
                    continue;
                }
                // Races in these two fields stay bright but show neither marker.
                if(i == restraint.HalfRestraint || i == restraint.FullRestraint)
                {
                    raceList[i].ShowBright();
                    m_Half[i].gameObject.SetActive(false);
                    m_Full[i].gameObject.SetActive(false);
                    continue;
                }
                // Races with no relationship to the clicked one are dimmed and all their markers
                // are hidden.
                raceList[i].ShowDark();
                m_Half[i].gameObject.SetActive(false);
                m_Full[i].gameObject.SetActive(false);
            }
        }
}
