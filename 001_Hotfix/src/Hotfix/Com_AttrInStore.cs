/*
 * Shows one attribute row of a stall item. It binds a name label and a value label from a prefab's
 * ReferenceCollector, then writes the name and a formatted number. The value is either a single
 * number or a min~max range. A nonzero modify flag switches the value to percentages, with an
 * explicit plus sign on positive values. InitGeneralObjects must run before either SetData
 * overload, since both write straight to the bound labels.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
	public class Com_AttrInStore : IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_attrinstore.prefab";
        public ReferenceCollector collector;
        public TMPro.TextMeshProUGUI m_Txt_attrName;
        public TMPro.TextMeshProUGUI m_Txt_attrNum;

        public string GetResPath()
        {
            return RESPATH;
        }

        /// <summary>
        /// If the object carries no ReferenceCollector, nothing is bound and the label fields keep
        /// whatever they held before.
        /// </summary>
        public void InitGeneralObjects(GameObject collectorObj)
        {
            var _collector = collectorObj.GetComponent<ReferenceCollector>();
            if (_collector != null)
            {
                InitGeneralObjects(_collector);
            }
        }

        /// <summary>
        /// Slots are read by position, so their order must match the prefab's collector list: slot
        /// 0 is the name label and slot 1 is the value label. A slot holding another type binds as
        /// null.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Txt_attrName = objs[0] as TMPro.TextMeshProUGUI;
            m_Txt_attrNum = objs[1] as TMPro.TextMeshProUGUI;
        }

        public void ClearGeneralObjects()
        {
            collector = null;
            m_Txt_attrName = null;
            m_Txt_attrNum = null;
        }

        public void SetData(string name, int num, int modify)
        {
            m_Txt_attrName.text = name;
            if (modify == 0)
            {
                m_Txt_attrNum.text = num.ToString();
            }
            else
            {
                // The single value is read relative to 100, so the text shows the offset from it:
                // num 120 gives "+20%", 100 gives "0%" and 85 gives "-15%".
                var temp = num - 100;
                m_Txt_attrNum.text = temp > 0 ? string.Format("+{0}%", temp) : string.Format("{0}%", temp);
            }
        }

        /// <summary>
        /// Positive ends get a plus sign, and equal ends collapse to one value. With modify 0, min
        /// 5 and max 5 give "+5", and min -3 and max 4 give "-3~+4". With modify nonzero, min 10
        /// and max 20 give "+10%~+20%". These numbers are used as given, with no 100 offset as in
        /// the single-value overload.
        /// </summary>
        public void SetData(string name, int min, int max, int modify)
        {
            m_Txt_attrName.text = name;
            string minStr,maxStr;
            if (modify == 0)
            {
                if (min > 0)
                {
                    minStr = string.Format("+{0}", min);
                }
                else
                {
                    minStr = string.Format("{0}", min);
                }
                if (max > 0)
                {
                    maxStr = string.Format("+{0}", max);
                }
                else
                {
                    maxStr = string.Format("{0}", max);
                }
                if (min == max)
                {
                    m_Txt_attrNum.text = minStr;
                }
                else
                {
                    m_Txt_attrNum.text = minStr + "~" + maxStr;
                }
            }
            else
            {
                string minpercentnum;
                if (min > 0)
                {
                    minpercentnum = string.Format("+{0}%", min);
                }
                else
                {
                    minpercentnum = string.Format("{0}%", min);
                }
                string maxpercentnum;
                if (max > 0)
                {
                    maxpercentnum = string.Format("+{0}%", max);
                }
                else
                {
                    maxpercentnum = string.Format("{0}%", max);
                }
                if (min == max)
                {
                    m_Txt_attrNum.text = minpercentnum;
                }
                else
                {
                    m_Txt_attrNum.text = minpercentnum + "~" + maxpercentnum;
                }
            }
        }
    }
}
