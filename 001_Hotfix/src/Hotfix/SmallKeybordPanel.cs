/*
 * Shows a small numeric keypad pop-up at a caller-given position and forwards each key press to
 * callbacks supplied to Open. Digit keys report their digit, and Max and Del fire their own
 * actions. Both the background and Confirm fire the close callback, then close the panel.
 * Callbacks and position must be set through Open(numAction, …) before OnShow runs, because OnShow
 * wires the buttons and moves the frame with them. OnDestroy drops the callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class SmallKeybordPanel : UIPanel, IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/smallkeybordpanel.prefab";
        public ReferenceCollector collector;
        public Button m_Btn_KeybordBg;
        public GameObject m_Obj_Main;
        public CustomButton m_Btn_1;
        public CustomButton m_Btn_2;
        public CustomButton m_Btn_3;
        public CustomButton m_Btn_4;
        public CustomButton m_Btn_5;
        public CustomButton m_Btn_6;
        public CustomButton m_Btn_7;
        public CustomButton m_Btn_8;
        public CustomButton m_Btn_9;
        public CustomButton m_Btn_0;
        public CustomButton m_Btn_Max;
        public CustomButton m_Btn_Del;
        public CustomButton m_Btn_Confirm;

        /// <summary>
        /// Any of these may be null. Each button invokes its callback through ?., so a missing
        /// callback is simply skipped.
        /// </summary>
        private Action<int> m_Action_Num;
        private Action m_Action_Max;
        private Action m_Action_Del;
        private Action m_Action_Close;
        private Vector2 m_Position;
        private CustomButton[] m_NumBtns;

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
        /// Collector order is: background button, main frame, digit buttons 1 through 9, then 0,
        /// then Max, Del and Confirm.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Btn_KeybordBg = objs[0] as Button;
            m_Obj_Main = objs[1] as GameObject;
            m_Btn_1 = objs[2] as CustomButton;
            m_Btn_2 = objs[3] as CustomButton;
            m_Btn_3 = objs[4] as CustomButton;
            m_Btn_4 = objs[5] as CustomButton;
            m_Btn_5 = objs[6] as CustomButton;
            m_Btn_6 = objs[7] as CustomButton;
            m_Btn_7 = objs[8] as CustomButton;
            m_Btn_8 = objs[9] as CustomButton;
            m_Btn_9 = objs[10] as CustomButton;
            m_Btn_0 = objs[11] as CustomButton;
            m_Btn_Max = objs[12] as CustomButton;
            m_Btn_Del = objs[13] as CustomButton;
            m_Btn_Confirm = objs[14] as CustomButton;
        }

        public void ClearGeneralObjects()
        {
            collector = null;
            m_Btn_KeybordBg = null;
            m_Obj_Main = null;
            m_Btn_1 = null;
            m_Btn_2 = null;
            m_Btn_3 = null;
            m_Btn_4 = null;
            m_Btn_5 = null;
            m_Btn_6 = null;
            m_Btn_7 = null;
            m_Btn_8 = null;
            m_Btn_9 = null;
            m_Btn_0 = null;
            m_Btn_Max = null;
            m_Btn_Del = null;
            m_Btn_Confirm = null;
        }

        public SmallKeybordPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
        {
        }

        public void Open(Action<int> numAction, Action maxAction, Action delAction, Action closeAction, Vector2 position)
        {
            m_Action_Num = numAction;
            m_Action_Max = maxAction;
            m_Action_Del = delAction;
            m_Action_Close = closeAction;
            m_Position = position;
            Open();
        }

        protected override void OnShow()
        {
            // The array runs 0 to 9, so a button's index is the digit it reports, even though the
            // collector lists 0 after 9.
            m_NumBtns = new CustomButton[] { m_Btn_0, m_Btn_1, m_Btn_2, m_Btn_3, m_Btn_4, m_Btn_5, m_Btn_6, m_Btn_7, m_Btn_8, m_Btn_9 };
            for (int i = 0; i < m_NumBtns.Length; i++)
            {
                // Each iteration gets a fresh copy, giving each lambda its own value. Capturing i
                // directly would share one variable, and every key would report 10 once the loop
                // ends.
                var index = i;
                m_NumBtns[index].onClick.AddListener(() =>
                {
                    m_Action_Num?.Invoke(index);
                });
            }

            m_Btn_Max.onClick.AddListener(() => m_Action_Max?.Invoke());
            m_Btn_Del.onClick.AddListener(() => m_Action_Del?.Invoke());

            // Tapping outside the keypad and pressing Confirm behave the same: the close callback
            // runs first, then the panel closes.
            m_Btn_KeybordBg.onClick.AddListener(() =>
            {
                m_Action_Close?.Invoke();
                Close();
            });

            m_Btn_Confirm.onClick.AddListener(() =>
            {
                m_Action_Close?.Invoke();
                Close();
            });

            // The frame is placed through anchoredPosition, so m_Position is measured relative to
            // the frame's anchors, not in screen pixels.
            m_Obj_Main.transform.rectTransform().anchoredPosition = m_Position;
        }

        protected override void OnDestroy()
        {
            m_Action_Num = null;
            m_Action_Max = null;
            m_Action_Del = null;
            m_Action_Close = null;
        }
    }
}
