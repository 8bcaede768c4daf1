/*
 * Opens a popup whose three buttons launch QQ group, support and guide links kept in
 * LoginManager.QQUrlDic; the background button only closes it. RefreshUi slides the link box in at
 * once when the dictionary already has entries. Otherwise it requests the links from the web,
 * shows a loading overlay with a 5-second timeout, and slides the box in when the JSON arrives.
 * The slide tween is kept in tw5 so it can be paused before a restart and killed on destroy.
 */
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class QQUrlPanel : UIPanel,IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/qqurlpanel.prefab";

        #region 界面组件
        public ReferenceCollector collector;
        public CustomButton m_Btn_Bg;
        public RectTransform m_Tran_QQUrl;
        public CustomButton m_Btn_Group;
        public CustomButton m_Btn_Support;
        public CustomButton m_Btn_Guide;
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
            // Fields are filled by position in ReferenceMap, so this order must match the prefab's
            // collector entries.
            var index = 0;
            var objects = collector.ReferenceMap;
            m_Btn_Bg = objects[index++] as CustomButton;
            m_Tran_QQUrl = objects[index++] as RectTransform;
            m_Btn_Group = objects[index++] as CustomButton;
            m_Btn_Support = objects[index++] as CustomButton;
            m_Btn_Guide = objects[index++] as CustomButton;
        }

        public void ClearGeneralObjects()
        {

            collector = null;
            m_Btn_Bg = null;
            m_Tran_QQUrl = null;
            m_Btn_Group = null;
            m_Btn_Support = null;
            m_Btn_Guide = null;
        }
        #endregion
        public QQUrlPanel() : base(EUILayer.Top)
        {
        }

        /// <summary>
        /// 动画
        /// </summary>
        private Tween tw5;
        override protected void OnShow()
        {
            // On scaled UIs the box is rescaled and repositioned here; the slide in QQUrlDoToween
            // keeps this x.
            if (AppManager.NeedsMainUIScale())
            {
                m_Tran_QQUrl.transform.localScale = AppManager.ScaleUI;
                m_Tran_QQUrl.anchoredPosition = new Vector2(608.0f, 54.3f);
            }
            //UI事件
            m_Btn_Bg.onClick.AddListener(Close);
            //客服群
            m_Btn_Group.onClick.AddListener(OnClickGroupCallback);
            //客服
            m_Btn_Support.onClick.AddListener(OnClickSupportCallback);
            //公众号
            m_Btn_Guide.onClick.AddListener(OnClickGuideCallback);
            RefreshUi();
        }
       
        protected override void OnDestroy()
        {
            tw5?.Kill();
            tw5 = null;
        }

        private void RefreshUi()
        {
            //判断是否拿到了QQ地址
            if (Manager<LoginManager>.Instance.QQUrlDic != null && Manager<LoginManager>.Instance.QQUrlDic.Count>0)
            {
                QQUrlDoToween();
                return;
            }
            // GetWWWFrom("QQ") is called before SendWeb, which sends with OnQQUrlFromWebCallback
            // as its handler.
            Manager<NetManager>.Instance.GetWWWFrom("QQ");
            Manager<LoginManager>.Instance.OpenLoading(5.0f, "服务器连接超时,请重试");           
            Manager<NetManager>.Instance.SendWeb(OnQQUrlFromWebCallback, true);
        }
        private void OnQQUrlFromWebCallback(bool flg, string json)
        {
            // When the request fails nothing happens here, so the dictionary stays empty and the
            // box is not shown.
            if (flg)
            {
                // The response must be a flat JSON object of string values; the click handlers
                // read its qq_group, qq_support and qq_guide keys.
                Manager<LoginManager>.Instance.QQUrlDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                QQUrlDoToween();
            }
        }
        /// <summary>
        /// 动画控制
        /// </summary>
        private void QQUrlDoToween()
        {
            // Pausing any running slide first stops two tweens from driving the position at once.
            tw5?.Pause();
         
            m_Tran_QQUrl.gameObject.SetActive(true);
            Vector2 newPosi;
            if (AppManager.NeedsMainUIScale())
            {
                // Only y changes: the target is -121.8 on scaled UIs and -132.79 otherwise,
                // tweened over 0.2 seconds.
                newPosi = new Vector2(m_Tran_QQUrl.anchoredPosition.x, -121.8f);
            }
            else
            {
                newPosi = new Vector2(m_Tran_QQUrl.anchoredPosition.x, -132.79f);
            }
            tw5 = m_Tran_QQUrl.DOAnchorPos(newPosi, 0.2f).SetEase(Ease.OutSine);
        }
        /// <summary>
        /// 点击客服群
        /// </summary>
        private void OnClickGroupCallback()
        {
            // The key must exist in the fetched dictionary, because the Dictionary indexer throws
            // KeyNotFoundException when it is missing.
            PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_group"]);
            Close();
        }

    /// <summary>
    /// 点击客服
    /// </summary>
    private void OnClickSupportCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_support"]);
        Close();
    }

    /// <summary>
    /// 点击公众号
    /// </summary>
    private void OnClickGuideCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_guide"]);
        Close();
    }

}
