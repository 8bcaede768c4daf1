/*
 * Plays a particle burst at the spot of each button or toggle click, on the top layer. OnShow
 * caches the ParticleSystem, raises the effect's renderers by the panel canvas's sorting order,
 * and subscribes playEffect to the static click events of CustomButton and CustomToggle. OnDestroy
 * removes both subscriptions.
 */
using UnityEngine;
using DG.Tweening;
using Hotfix;

/// <summary>
/// 点击特效
/// </summary>
public class ScreenClickEffectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/screenclickeffectpanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.Transform m_ScreenClickEffect;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) this.InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_ScreenClickEffect = objs[0] as UnityEngine.Transform;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_ScreenClickEffect = null;
    }

    public ScreenClickEffectPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
    }

    private ParticleSystem clickEffPa;
    protected override void OnShow()
    {
        clickEffPa = m_ScreenClickEffect.GetComponent<ParticleSystem>();
        Canvas canvas = collector.GetComponent<Canvas>();
        if (canvas != null)
        {
            int bgSortorder = canvas.sortingOrder;
            Renderer[] renders = m_ScreenClickEffect.GetComponentsInChildren<Renderer>();
            // The canvas order is added rather than assigned. A renderer at order 2 under a canvas
            // at 100 ends at 102, and each later show adds 100 again.
            for (int i = 0, count = renders.Length; i < count; ++i) renders[i].sortingOrder += bgSortorder;
        }

        // Removing before adding keeps a single subscription per event when OnShow runs more than
        // once.
        CustomButton.OnClickEffect -= playEffect;
        CustomToggle.OnClickEffect -= playEffect;
        CustomButton.OnClickEffect += playEffect;
        CustomToggle.OnClickEffect += playEffect;
    }

    void playEffect(Vector3 worldPos)
    {
        // Clearing first restarts the burst at the new point instead of leaving particles from the
        // last click.
        clickEffPa.Clear();
        // The click's world position is converted to UI space and set as a local position under
        // the panel.
        m_ScreenClickEffect.localPosition = UIManager.WorldToUIPostion(worldPos) ;
        clickEffPa.Play();
    }

    protected override void OnDestroy()
    {
        clickEffPa = null;
        CustomButton.OnClickEffect -= playEffect;
        CustomToggle.OnClickEffect -= playEffect;
    }
}
