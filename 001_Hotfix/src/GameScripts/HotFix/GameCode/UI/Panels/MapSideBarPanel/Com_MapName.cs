/*
 * One button row in the map list, showing a map icon chosen by config.Type and the map name.
 * SetData stores the config together with a callback, and a click hands that same config back
 * through the callback. Com_Maps creates one of these for each list cell and calls SetData again
 * whenever the cell is bound.
 */
using System;
using cfg.Map;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Com_MapName : IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_mapname.prefab";

        #region 成员变量
        public ReferenceCollector                    collector;
        public Image                  m_Img_Icon;
        public TextMeshProUGUI        m_Txt_Name;

        private CustomButton           m_Button;

        /// <summary>
        /// Set only by SetData. Until then OnClickBtn does nothing, because it uses a
        /// null-conditional call.
        /// </summary>
        private System.Action<WorldMapInfoConfig>   m_Callback;
        private WorldMapInfoConfig m_Config;
        #endregion

        #region 界面事件
        private void OnInit()
        {
            m_Button = collector.gameObject.GetComponent<CustomButton>();
            m_Button.onClick.AddListener(OnClickBtn);
        }

        private void OnClear()
        {
            m_Button = null;
            m_Config = null;
            m_Callback = null;
        }
        #endregion

        #region 接口
        public string GetResPath()
        {
            return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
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
            var tempObjs = collector.ReferenceMap;
            // Slot 0 must be the icon image and slot 1 the name text in the prefab's ReferenceMap.
            m_Img_Icon = tempObjs[0] as Image;
            m_Txt_Name = tempObjs[1] as TextMeshProUGUI;

            OnInit();
        }

        public void ClearGeneralObjects()
        {
            OnClear();
            collector = null;
            m_Img_Icon = null;
            m_Txt_Name = null;
        }

        /// <summary>
        /// 设置地图数据
        /// </summary>
        public void SetData(WorldMapInfoConfig config, Action<WorldMapInfoConfig> _callback)
        {
            m_Config = config;
            m_Callback = _callback;
            // The sprite path is built from the map type; for example, Type 3 loads
            // worldmap/m3.png.
            m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/worldmap/m{config.Type}.png", null, false, true);
            m_Txt_Name.text = config.Name;
        }
        #endregion

        #region 按钮回调
        private void OnClickBtn()
        {
            // Passes back the config stored by the most recent SetData, so a recycled row reports
            // the entry it currently shows.
            m_Callback?.Invoke(m_Config);
        }
        #endregion
    }
