/*
 * Runs one bullet lane: it keeps a pool of Com_Bullet clones of a template bullet and scrolls each
 * shown message leftward with a DOTween tween. Spawn reuses the first inactive pooled bullet or
 * clones the template under the lane, fills it, and starts the move one frame later; when the
 * tween completes, the bullet is despawned. An active GameObject marks a bullet as in use, and
 * m_TweenDict maps each bullet's collector hash to its running tween so DeSpawn or CleanBullet can
 * stop it early.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class Com_BulletRoad : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_bulletroad.prefab";

    public ReferenceCollector collector;

    /// <summary>
    /// The template bullet from reference slot 0; pooled bullets are clones of its GameObject.
    /// </summary>
    public Com_Bullet m_Com_Bullet;

    readonly float m_UnLockPoint = Screen.width * 0.7f;
    //弹幕对象池
    private List<Com_Bullet> m_BulletObjPool;
    //弹幕tween容器
    private Dictionary<int, Tween> m_TweenDict;
    /// <summary>
    /// 初始化时候执行函数
    /// </summary>
    void OnInit()
    {
        m_BulletObjPool = new List<Com_Bullet>();
        m_TweenDict = new Dictionary<int, Tween>();
    }

    /// <summary>
    /// 清理函数
    /// </summary>
    void OnClear()
    {
        // Each pooled clone is despawned and then cleared before both collections are dropped;
        // ClearGeneralObjects clears the template afterwards.
        foreach (var item in m_BulletObjPool)
        {
            DeSpawn(item);
            item.ClearGeneralObjects();
        }
        m_BulletObjPool.Clear();
        m_BulletObjPool = null;
        m_TweenDict.Clear();
        m_TweenDict = null;
    }

	#region
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector coll = collectorObj.GetComponent<ReferenceCollector>();
        if (coll != null)
        {
            InitGeneralObjects(coll);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var comRefs = collector.ReferenceMap;
        m_Com_Bullet = new Com_Bullet();
        m_Com_Bullet.InitGeneralObjects(comRefs[0] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Com_Bullet.ClearGeneralObjects();
        m_Com_Bullet = null;
    }
	#endregion

    public void Spawn(Proto_SC_WatchBattle msg)
    {
        Com_Bullet bulletObj = GetBulletObj();
        // Activated before its data is set; from here on GetBulletObj treats it as in use, even
        // during the one-frame wait.
        bulletObj.collector.gameObject.SetActive(true);
        bulletObj.ResetData(msg.GraNo, msg.Msg);

        // Because the move starts a frame later, DoMove reads rect.width after the frame in which
        // the new text was applied.
        CommonUtils.DelayFrameDoAction(1, () =>
        {
            DoMove(bulletObj);
        });
    }

    private void DoMove(Com_Bullet bulletObj)
    {
        //移动
        var rectTr = bulletObj.collector.transform.rectTransform();
        int hash = bulletObj.collector.GetHashCode();
        // Scrolls linearly for 10 s to x = -width, so a 300-wide bullet ends at x = -300 and the
        // whole rect passes the anchor. The duration is fixed, so the speed depends on the start
        // point and the width.
        Tween tween = bulletObj.collector.rectTransform().DOAnchorPosX(-rectTr.rect.width, 10).SetEase(Ease.Linear).SetAutoKill(true).OnComplete(() =>
        {
            DeSpawn(bulletObj);
        });
        m_TweenDict[hash] = tween;
    }

    private Com_Bullet GetBulletObj()
    {
        // Returns the first inactive bullet found, in pool order.
        for (int i = 0; i < m_BulletObjPool.Count; i++)
        {
            if (!m_BulletObjPool[i].collector.gameObject.activeSelf)
            {
                return m_BulletObjPool[i];
            }
        }

        //新加
        Com_Bullet item = new Com_Bullet();
        GameObject temp = GameObject.Instantiate(this.m_Com_Bullet.collector.gameObject, this.collector.transform);
        item.InitGeneralObjects(temp);
        m_BulletObjPool.Add(item);
        return item;
    }

    private void DeSpawn(Com_Bullet bullet)
    {
        // An inactive bullet has already been despawned, so a repeated call from the completion
        // callback or CleanBullet does nothing more.
        if (!bullet.collector.gameObject.activeSelf)
        {
            return;
        }
        // Deactivates the bullet, stops any tween still running, and puts the bullet back at its
        // stored start position so its next spawn begins there.
        bullet.collector.gameObject.SetActive(false);
        int hash = bullet.collector.GetHashCode();
        if (m_TweenDict.ContainsKey(hash))
        {
            m_TweenDict[hash].Kill();
            m_TweenDict.Remove(hash);
        }

        //reset position
        bullet.collector.rectTransform().anchoredPosition = bullet.m_InitPosition;
    }

    public void CleanBullet()
    {
        // The pool is kept, so later spawns reuse these bullets.
        foreach (var item in m_BulletObjPool)
        {
            DeSpawn(item);
        }
    }
}
