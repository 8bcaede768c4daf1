/*
 * Shows a skin list entry, pairing an animation preview on an AnimatorBaseEntity with a money
 * widget. SetAnim chooses between a static sprite and a played animation based on the id, after
 * InitGeneralObjects has bound the object and created the entity.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using cfg;
using cfg.Skill;

public class Com_skinlist : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_skinlist.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Animator;
    public Com_Money m_Com_Money;

    public AnimatorBaseEntity AnimatorEnity { get; private set; }

    /*Txt元素特殊处理*/

    /*TrySetAllElement*/
    void OnInit()
    {
        // Built from m_Obj_Animator, so it must follow the binding in InitGeneralObjects. OnClear
        // destroys it before that object reference is dropped.
        AnimatorEnity = new AnimatorBaseEntity(m_Obj_Animator);
    }

    void OnClear()
    {
        AnimatorEnity.Destroy();
        AnimatorEnity = null;
        /*TrySetAllElementNull*/

    }
/*自动生成*/
/*GenCode*/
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
        var objs = collector.ReferenceMap;
        m_Obj_Animator = objs[0] as GameObject;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[1] as ExportUI);
        /*赋值*/
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Animator = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;

    }

    public void SetAnim(uint animId)
    {
        // ResetData runs in both branches so nothing from the previous id carries over. A
        // non-animator id loads as a sprite, scaled 1.4 and flipped on x to -1.4 when it has a
        // mirror config entry. An animator id plays idle facing Down.
        if (!HotfixDef.CheckIsAnimator(animId))
        {
            AnimatorEnity.Animator.ResetData();
            AnimatorEnity.renderSys.LoadSprite(animId, true);
            var mirror = Manager<ConfigManager>.Instance.GetTbNpcMirrorConfig().GetOrDefault((int)animId);
            AnimatorEnity.gameObjectSys.SetScale(mirror == null ? new Vector3(1.4f, 1.4f, 1) : new Vector3(-1.4f, 1.4f, 1));
        }
        else
        {
            AnimatorEnity.Animator.ResetData();
            AnimatorEnity.Animator.SetAnimId(animId);
            AnimatorEnity.Animator.PlayIdle(Direction.Down);
        }
    }
}
