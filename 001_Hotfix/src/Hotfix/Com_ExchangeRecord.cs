/*
 * Binds the three labels of one exchange record row (time, name and money) from a prefab's
 * ReferenceCollector, and drops those references in ClearGeneralObjects. It formats nothing
 * itself, so callers write the label text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
	public class Com_ExchangeRecord : IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_exchangerecord.prefab";
        public ReferenceCollector collector;
        public TMPro.TextMeshProUGUI m_Txt_Time;
        public TMPro.TextMeshProUGUI m_Txt_Name;
        public TMPro.TextMeshProUGUI m_Txt_Money;
       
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
        /// Slot order must match the prefab's collector: 0 is time, 1 is name and 2 is money. If
        /// the GameObject overload finds no collector, all three stay unbound.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Txt_Time = objs[0] as TMPro.TextMeshProUGUI;
            m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
            m_Txt_Money = objs[2] as TMPro.TextMeshProUGUI;
		}


        public void ClearGeneralObjects()
        {
            collector = null;
            m_Txt_Time = null;
            m_Txt_Name = null;
            m_Txt_Money = null;
        }
    }
}
