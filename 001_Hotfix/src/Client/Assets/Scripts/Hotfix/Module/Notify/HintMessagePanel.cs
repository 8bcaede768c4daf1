/*
 * Shows a stacking column of hint messages. On open, and on each HINT_MESSAGE event from
 * NotifyManager, it takes a HintMessageItem from the pool, places it below the others and starts
 * its timed fade. The row lists, the pool, StartFlag and the layout constants all live in
 * NotifyManager, so rows from earlier messages persist across calls. m_HintMessageItem serves only
 * as the template whose object PoolGet clones into the container. Once the column is full, the
 * oldest row moves to BackMsgItemList and slides out while the rest shift up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;
using DG.Tweening;
public class HintMessagePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hintmessagepanel/hintmessagepanel.prefab";

    public ReferenceCollector collector;
    
    public RectTransform m_Tran_Container;
    public HintMessageItem m_HintMessageItem;

    private MEventHandle m_EventHandle;

    private Proto_SC_ToolTip m_Info;

    #region IUI

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;

        m_Tran_Container = objs[0] as RectTransform;
        m_HintMessageItem = new HintMessageItem();
        m_HintMessageItem.InitGeneralObjects(objs[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        
        m_Tran_Container = null;
        m_HintMessageItem.ClearGeneralObjects();
        m_HintMessageItem = null;
    }
    #endregion

    public HintMessagePanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None) { }

    public void Open(Proto_SC_ToolTip info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        // The handle is kept so that OnDestroy can unsubscribe, and OnDestroy also has
        // NotifyManager clear its hint rows.
        m_EventHandle = Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent);
        ShowMsg(m_Info);
    }

    protected override void OnDestroy()
    {
        Manager<NotifyManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        m_Info = null;
        Manager<NotifyManager>.Instance.ClearHintItems();
    }

    private void OnEvent(NOTIFY_TYPE_EVENT type, object _obj)
    {
        if (type == NOTIFY_TYPE_EVENT.HINT_MESSAGE)
        {
            // The explicit cast throws InvalidCastException if a HINT_MESSAGE event carries an
            // object of another type.
            m_Info = (Proto_SC_ToolTip)_obj;
            ShowMsg(m_Info);
        }
    }
    private void ShowMsg(Proto_SC_ToolTip info)
    {
        HintMessageItem item = null;
        // StartFlag switches to the scrolling layout once the list reaches MSG_LIMIT - 1 rows, and
        // nothing in this panel sets it back to false.
        if (Manager<NotifyManager>.Instance.MsgItemList.Count == Manager<NotifyManager>.Instance.MSG_LIMIT - 1)
            Manager<NotifyManager>.Instance.StartFlag = true;
        // At the limit, the oldest row moves from MsgItemList to BackMsgItemList. Its timer and
        // tweens are stopped, and RefreshUI(1) fades it out as it slides up.
        if (Manager<NotifyManager>.Instance.MsgItemList.Count >= Manager<NotifyManager>.Instance.MSG_LIMIT)
        {
            Manager<NotifyManager>.Instance.StartFlag = true;
            item = Manager<NotifyManager>.Instance.MsgItemList[0];
            Manager<NotifyManager>.Instance.MsgItemList.RemoveAt(0);
            Manager<NotifyManager>.Instance.BackMsgItemList.Add(item);
            item.StopAnimate();
            item.RefreshUI(1);
        }
        HintMessageItem temp = Manager<NotifyManager>.Instance.PoolGet(m_HintMessageItem.collector.gameObject, m_Tran_Container);
        if (Manager<NotifyManager>.Instance.StartFlag)
        {
            // Rows are laid out from newest to oldest, each one MSG_HEIGHT higher than the last
            // and each tweening up by MSG_HEIGHT. With MSG_HEIGHT 50 and MSG_LIMIT 4, the newest
            // row jumps to -150 and moves to -100, the next goes from -100 to -50, the next from
            // -50 to 0, and the new row starts at -200 and moves to -150.
            float pos = -Manager<NotifyManager>.Instance.MSG_HEIGHT * (Manager<NotifyManager>.Instance.MSG_LIMIT - 1);
            float tween = -Manager<NotifyManager>.Instance.MSG_HEIGHT * (Manager<NotifyManager>.Instance.MSG_LIMIT - 2);
            for (int i = Manager<NotifyManager>.Instance.MsgItemList.Count - 1; i >= 0; i--)
            {
                item = Manager<NotifyManager>.Instance.MsgItemList[i];
                if (item.Tween_Transform != null && item.Tween_Transform.IsActive())
                    item.Tween_Transform.Kill();
                item.Tran_Main.localPosition = new Vector3(0, pos, 0);
                item.Tween_Transform = item.Tran_Main.DOLocalMove(new Vector3(0, tween, 0), Manager<NotifyManager>.Instance.HEIGHT_TIME);

                pos += Manager<NotifyManager>.Instance.MSG_HEIGHT;
                tween += Manager<NotifyManager>.Instance.MSG_HEIGHT;
            }
            if (temp.Tween_Transform != null && temp.Tween_Transform.IsActive())
                temp.Tween_Transform.Kill();
            temp.Tran_Main.localPosition = new Vector3(0, -Manager<NotifyManager>.Instance.MSG_HEIGHT * Manager<NotifyManager>.Instance.MSG_LIMIT, 0);
            temp.Tween_Transform = temp.Tran_Main.DOLocalMove(new Vector3(0, -Manager<NotifyManager>.Instance.MSG_HEIGHT * (Manager<NotifyManager>.Instance.MSG_LIMIT - 1), 0), Manager<NotifyManager>.Instance.HEIGHT_TIME);
        }
        else
        {
            // Before scrolling starts, rows simply stack downward: the first at -MSG_HEIGHT and
            // each later one MSG_HEIGHT below the last, for example -50, -100, -150 when
            // MSG_HEIGHT is 50.
            if (Manager<NotifyManager>.Instance.MsgItemList.Count > 0)
            {
                item = Manager<NotifyManager>.Instance.MsgItemList[Manager<NotifyManager>.Instance.MsgItemList.Count - 1];
                temp.Tran_Main.localPosition = item.Tran_Main.localPosition - new Vector3(0, Manager<NotifyManager>.Instance.MSG_HEIGHT, 0);
            }
            else
            {
                temp.Tran_Main.localPosition = new Vector3(0, -Manager<NotifyManager>.Instance.MSG_HEIGHT, 0);
            }
        }
        Manager<NotifyManager>.Instance.MsgItemList.Add(temp);
        temp.SetData(info);


        // When more than one evicted row is still fading, the oldest one is stopped and returned
        // to the pool at once instead of waiting for its fade timer.
        if (Manager<NotifyManager>.Instance.BackMsgItemList.Count > 1)
        {
            Manager<NotifyManager>.Instance.BackMsgItemList[0].StopAnimate();
            Manager<NotifyManager>.Instance.PoolDelete(Manager<NotifyManager>.Instance.BackMsgItemList[0].collector.gameObject);
            Manager<NotifyManager>.Instance.BackMsgItemList.RemoveAt(0);
        }
    }
}
