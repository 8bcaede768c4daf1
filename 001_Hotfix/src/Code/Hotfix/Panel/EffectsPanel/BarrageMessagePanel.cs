/*
 * Shows a chat message as a barrage that moves across a top-layer panel. Open(msg, barrageId)
 * stores the message and style id. If the panel is already open it spawns the barrage at once;
 * otherwise it opens the panel, and OnShow spawns it from the stored fields. Every spawn
 * instantiates a new copy of the configured prefab under the panel root, and BarrageAnim then
 * styles and moves it.
 */
using UnityEngine;

/// <summary>
/// 弹幕消息：带战斗弹幕框的普通频道消息从屏幕右侧飘过（BarrageAnim，样式取自SkinManager.BarrageConfig）
/// </summary>
public class BarrageMessagePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/barragemessagepanel.prefab";

    public ReferenceCollector collector;

    private string m_Msg;
    private int m_BarrageId;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    }

    public BarrageMessagePanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string msg, int barrageId)
    {
        // The fields must be stored before either branch, because ShowBarrage reads them, and the
        // closed branch reaches it only later through OnShow.
        m_Msg = msg;
        m_BarrageId = barrageId;
        if (eUIState == EUIState.Open)
        {
            ShowBarrage();
        }
        else
        {
            Open();
        }
    }

    protected override void OnShow()
    {
        ShowBarrage();
    }

    private void ShowBarrage()
    {
        BarrageAsset asset = Manager<SkinManager>.Instance.BarrageConfig.barrageAssets;
        // Each message gets its own instance under the collector's transform, so several barrages
        // can be on screen together.
        GameObject obj = GameObject.Instantiate(asset.barragePrefab, collector.transform);
        obj.SetActive(true);
        BarrageAnim anim = obj.GetComponent<BarrageAnim>();
        // Text is set before InitBarrage and BarrageMove, so the barrage starts with its content
        // in place.
        anim.contentText.text = m_Msg;
        anim.InitBarrage(asset, m_BarrageId);
        anim.BarrageMove();
    }
}
