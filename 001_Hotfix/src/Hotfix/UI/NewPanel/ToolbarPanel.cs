/*
 * Runs the main toolbar: a bottom bar with a horizontal button row, a vertical button column, an
 * experience bar, and an expand button that folds both button rows away. OnShow wires the event
 * and click handlers and builds the fold sequence through InitBottomExpand. It also creates three
 * paused slide tweens: OnCustomRepel plays them forward to push the bars off screen, and
 * OnCustomCancelRepel plays them backwards to bring them back. The fold sequence's direction and
 * isBottomExpand together record whether the rows are open. The repel handlers read that direction
 * to decide whether the vertical column may reappear.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;
using DG.Tweening;
using PKSG;


public class ToolbarPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/toolbarpanel/toolbarpanel.prefab";
    /// <summary>
    /// These are filled by InitGeneralObjects from fixed ReferenceMap slots and set to null again
    /// by ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    public RectTransform       m_Tran_Bottom;
    public GameObject          m_Obj_Bottom;
    public RectTransform       m_Tran_Horizontal;
    public CustomButton        m_Btn_Commonly;
    public CustomButton        m_Btn_Mulit;
    public CustomButton        m_Btn_Setup;
    public CustomButton        m_Btn_MagicPond;
    public CustomButton        m_Btn_Manufacture;
    public CustomButton        m_Btn_Collection;
    public CustomButton        m_Btn_Mercenary;
    public GameObject          m_Obj_Vertical;
    public CustomButton        m_Btn_Item;
    public CustomButton        m_Btn_Pet;
    public CustomButton        m_Btn_Skill;
    public CustomButton        m_Btn_Switch;
    public CustomButton        m_Btn_Expansion;
    public Com_BarExp          m_Com_BarExp;

    /// <summary>
    /// These are the slide tweens for the bottom bar, the vertical column and the experience bar.
    /// Running backwards counts as shown; played forward, the element is pushed off screen.
    /// </summary>
    private Tweener m_ShowPanelTween2;
    private Tweener m_ShowPanelTween3;
    private Tweener m_ShowPanelTween4;
    /// <summary>
    /// Seconds for every part of the fold sequence; all parts run side by side, so this is also the
    /// length of the whole fold.
    /// </summary>
    private const float EXPAND_DURATION = 0.15f;
    private GridLayoutGroup m_HorGridLayoutGroup;
    private GridLayoutGroup m_VerGridLayoutGroup;
    private Sequence m_BottomExpandTweenSequence;
    /// <summary>
    /// These are working copies of the layout groups' spacing and padding. The fold tweens animate
    /// these fields, and their OnUpdate handlers copy each value back into its layout group.
    /// </summary>
    private float m_HorSpacing;
    private float m_VerSpacing;
    private int m_HorRightPadding;
    private int m_VerBottomPadding;
    private Vector2 m_MainRect3NewEndValue;
    private int m_FastEquipIndex = 0;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// The ReferenceMap slot order must match the prefab's collector. Slots 0 to 15 are cast to the
    /// fields below and slot 16 is the experience bar's ExportUI. A slot holding the wrong type
    /// comes out as null through the as-casts.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Tran_Bottom     = objs[0] as RectTransform;
        m_Obj_Bottom      = objs[1] as GameObject;
        m_Tran_Horizontal = objs[2] as RectTransform;
        m_Btn_Commonly    = objs[3] as CustomButton;
        m_Btn_Mulit       = objs[4] as CustomButton;
        m_Btn_Setup       = objs[5] as CustomButton;
        m_Btn_MagicPond   = objs[6] as CustomButton;
        m_Btn_Manufacture = objs[7] as CustomButton;
        m_Btn_Collection  = objs[8] as CustomButton;
        m_Btn_Mercenary   = objs[9] as CustomButton;
        m_Obj_Vertical    = objs[10] as GameObject;
        m_Btn_Item        = objs[11] as CustomButton;
        m_Btn_Pet         = objs[12] as CustomButton;
        m_Btn_Skill       = objs[13] as CustomButton;
        m_Btn_Switch      = objs[14] as CustomButton;
        m_Btn_Expansion   = objs[15] as CustomButton;
        m_Com_BarExp = new Com_BarExp();
        m_Com_BarExp.InitGeneralObjects(objs[16] as ExportUI);
    }

    /// <summary>
    /// The experience bar releases its own references before it is dropped, so this must run only
    /// after InitGeneralObjects has created it.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector         = null;
        m_Tran_Bottom     = null;
        m_Obj_Bottom      = null;
        m_Tran_Horizontal = null;
        m_Btn_Commonly    = null;
        m_Btn_Mulit       = null;
        m_Btn_Setup       = null;
        m_Btn_MagicPond   = null;
        m_Btn_Manufacture = null;
        m_Btn_Collection  = null;
        m_Btn_Mercenary   = null;
        m_Obj_Vertical    = null;
        m_Btn_Item        = null;
        m_Btn_Pet         = null;
        m_Btn_Skill       = null;
        m_Btn_Switch      = null;
        m_Btn_Expansion = null;
        m_Com_BarExp.ClearGeneralObjects();
        m_Com_BarExp = null;
    }

	public ToolbarPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None)
	{
        // The toolbar answers repel through the OnCustomRepel and OnCustomCancelRepel overrides
        // rather than through its two repel types, which are both None.
        customRepelGroupId = 256;
	}

	protected override void OnShow()
    {
        // The handles go to the base through TrustEventHandle; none are kept in this class's
        // fields.
        TrustEventHandle(
            Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback)
        );

        TrustEventHandle(
            Manager<ItemManager>.Instance.OnEvent.Add(OnItemEventCallback)
        );
        
        // This must run before the slide tweens are created. It reads the layout groups and builds
        // the fold sequence that OnCustomCancelRepel later queries.
        InitBottomExpand();

        // Each slide tween moves from the current anchored position to an off-screen target in
        // 0.05 s. SetAutoKill(false) keeps it reusable in both directions, and Pause stops it from
        // starting on its own.
        m_ShowPanelTween2 = m_Obj_Bottom.GetComponent<RectTransform>().DOAnchorPosY(-200f, 0.05f).SetAutoKill(false).SetEase(Ease.Unset).Pause();
        m_ShowPanelTween3 = m_Obj_Vertical.GetComponent<RectTransform>().DOAnchorPosX(500f, 0.05f).SetAutoKill(false).SetEase(Ease.Unset).Pause();
        m_ShowPanelTween4 = m_Com_BarExp.collector.GetComponent<RectTransform>().DOAnchorPosY(-200f, 0.05f).SetAutoKill(false).SetEase(Ease.Unset).Pause();
        // Playing backwards while still at the start leaves the bars in place but sets
        // isBackwards. The repel handlers treat that as the shown state.
        m_ShowPanelTween2.PlayBackwards();
        m_ShowPanelTween3.PlayBackwards();
        m_ShowPanelTween4.PlayBackwards();
        m_Btn_Commonly.onClick.AddListener(() => { UIManager.GetUIPanel<CommonlyPanel>().Open(1); });
        m_Btn_Setup.onClick.AddListener(() => { UIManager.GetUIPanel<SystemSettingPanel>().Open(PlayerDataHolder.SelectPlayerUid); });
        m_Btn_MagicPond.onClick.AddListener(() => { Manager<RoleManager>.Instance.OpenHpMpPool(PlayerDataHolder.SelectPlayerUid); });
        m_Btn_Manufacture.onClick.AddListener(() => { Manager<MakeManager>.Instance.Open(0); });
        m_Btn_Collection.onClick.AddListener(() => { Manager<CollectionManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid); });
        m_Btn_Item.onClick.AddListener(() => { UIManager.GetUIPanel<BackPackPanel>().Open(); });
        m_Btn_Mulit.onClick.AddListener(OnClickMulit);

        // Only the bottom container is scaled, and only when the app reports that main UI scaling
        // is needed.
        if (AppManager.NeedsMainUIScale())
        {
            m_Tran_Bottom.localScale = AppManager.ScaleUI;
        }
    }

    /// <summary>
    /// The slide tweens were made without auto-kill, so they must be killed here explicitly. The
    /// fast-equip index returns to 0 for the next show.
    /// </summary>
    protected override void OnDestroy()
    {
        m_ShowPanelTween2.Kill();
        m_ShowPanelTween3.Kill();
        m_ShowPanelTween4.Kill();
        m_ShowPanelTween2 = m_ShowPanelTween3 = m_ShowPanelTween4 = null;
        m_FastEquipIndex = 0;
    }

    private void OnClickMulit()
    {
        UIManager.GetUIPanel<MulitPanel>().Open(1);
    }

    /// <summary>
    /// After the same two-frame wait as OnCustomRepel, this restores everything hidden there. The
    /// vertical column comes back only if the fold sequence is backwards, that is, the rows are
    /// open; when folded it stays hidden. Slide tweens that are already backwards are not
    /// restarted.
    /// </summary>
    protected override void OnCustomCancelRepel()
    {
        CommonUtils.DelayFrameDoAction(2, ()=> {
            m_Btn_Expansion.gameObject.SetActive(true);
            m_Obj_Bottom.SetActive(true);
            m_Obj_Vertical.SetActive(m_BottomExpandTweenSequence.isBackwards);
            
            m_Com_BarExp.collector.gameObject.SetActive(true);

            if (!m_ShowPanelTween2.isBackwards) { m_ShowPanelTween2.PlayBackwards(); }
            if (!m_ShowPanelTween3.isBackwards) { m_ShowPanelTween3.PlayBackwards(); }
            if (!m_ShowPanelTween4.isBackwards) { m_ShowPanelTween4.PlayBackwards(); }
        });
    }

    protected override void OnCustomRepel()
    {
        // The pieces are hidden at once; the slide-out waits for the delayed step below.
        m_Obj_Bottom.SetActive(false);
        m_Obj_Vertical.SetActive(false);
        m_Com_BarExp.collector.gameObject.SetActive(false);
        m_Btn_Expansion.gameObject.SetActive(false);
        // 等待两帧，确保布局优先级的状态设置完毕
        CommonUtils.DelayFrameDoAction(2, () => {
            // The bars slide out only if they are currently shown, so a second repel without a
            // cancel replays nothing.
            if(m_ShowPanelTween2.isBackwards)        
            {
                // The bottom target depends on the horizontal row's height. A height of 79 gives
                // -100 and a height of 159 gives -180, so a taller row is pushed further down. The
                // height is read after the wait so the layout has settled.
                var endValue = new Vector2(m_Obj_Bottom.GetComponent<RectTransform>().anchoredPosition.x, -100 - (m_Tran_Horizontal.rect.height - 79));
                // Passing -1 keeps the original duration, and false keeps the start value captured
                // when the tween was created.
                m_ShowPanelTween2.ChangeEndValue(endValue, -1, false);
                m_ShowPanelTween2.PlayForward();
                m_ShowPanelTween3.PlayForward();
                m_ShowPanelTween4.PlayForward();
            }

            return;
        });
    }

    /// <summary>
    /// True while the rows are open. It starts true to match the fold sequence being marked
    /// backwards at the end of InitBottomExpand.
    /// </summary>
    public bool isBottomExpand { get; private set; } = true;

    /// <summary>
    /// Forward play folds the rows. Horizontal spacing goes to minus the cell width, so each cell
    /// lands on its neighbour; with cells 80 wide and spacing 10, the spacing runs from 10 to -80
    /// and all cells stack. Vertical spacing does the same with the cell height, both paddings go
    /// to 0, and the Openclos icon turns to 225 degrees. Backward play returns each value to what
    /// is cached here.
    /// </summary>
    private void InitBottomExpand()
    {
        m_Btn_Expansion.onClick.AddListener(OnBottomExpandButtonClick);
        
        m_HorGridLayoutGroup = m_Tran_Horizontal.GetComponent<GridLayoutGroup>();
        m_VerGridLayoutGroup = m_Obj_Vertical.GetComponent<GridLayoutGroup>();
        m_HorSpacing = m_HorGridLayoutGroup.spacing.x;
        m_VerSpacing = m_VerGridLayoutGroup.spacing.y;
        m_HorRightPadding = m_HorGridLayoutGroup.padding.right;
        m_VerBottomPadding = m_VerGridLayoutGroup.padding.bottom;
        
        // SetUpdate(true) runs the sequence on unscaled time, so a zero time scale does not freeze
        // the fold.
        m_BottomExpandTweenSequence = DOTween.Sequence().SetAutoKill(false).Pause().SetUpdate(true);
        m_BottomExpandTweenSequence.Insert(0, DOTween.To
            (
                () => m_HorSpacing, 
                (x) => m_HorSpacing = x, 
                -m_HorGridLayoutGroup.cellSize.x, 
                EXPAND_DURATION
            ).SetEase(Ease.Linear).OnUpdate(() =>
            {
                m_HorGridLayoutGroup.spacing = new Vector2(m_HorSpacing, 0);
            }).OnStepComplete(() =>
            {
                // The row is hidden only at the end of a forward (folding) step; a backward step
                // leaves it active.
                if (!m_BottomExpandTweenSequence.isBackwards)
                    m_Tran_Horizontal.gameObject.SetActive(false);
            })
        );
        m_BottomExpandTweenSequence.Insert(0, DOTween.To
            (
                () => m_VerSpacing, 
                (x) => m_VerSpacing = x, 
                -m_VerGridLayoutGroup.cellSize.y, 
                EXPAND_DURATION
            ).SetEase(Ease.Linear).OnUpdate(() =>
            {
                m_VerGridLayoutGroup.spacing = new Vector2(0, m_VerSpacing);
            }).OnStepComplete(() =>
            {
                if (!m_BottomExpandTweenSequence.isBackwards)
                    m_Obj_Vertical.SetActive(false);
            })
        );
        m_BottomExpandTweenSequence.Insert(0, DOTween.To
            (
                () => m_HorRightPadding,
                (x) => m_HorRightPadding = x,
                0,
                EXPAND_DURATION
            ).SetEase(Ease.Linear).OnUpdate(() =>
            {
                m_HorGridLayoutGroup.padding.right = m_HorRightPadding;
            })
        );
        m_BottomExpandTweenSequence.Insert(0, DOTween.To
            (
                () => m_VerBottomPadding,
                (x) => m_VerBottomPadding = x,
                0,
                EXPAND_DURATION
            ).SetEase(Ease.Linear).OnUpdate(() =>
            {
                m_VerGridLayoutGroup.padding.bottom = m_VerBottomPadding;
            })
        );
        m_BottomExpandTweenSequence.Insert(0, m_Btn_Expansion.transform.Find("Openclos").transform.DORotate
            (
                new Vector3(0, 0, 225), EXPAND_DURATION
            ).SetEase(Ease.InOutBack)
        );
        // At the end of the sequence, both groups are made active exactly when the sequence runs
        // backwards and inactive when it runs forward.
        m_BottomExpandTweenSequence.AppendCallback(() =>
        {
            m_Tran_Horizontal.gameObject.SetActive(m_BottomExpandTweenSequence.isBackwards);
            m_Obj_Vertical.SetActive(m_BottomExpandTweenSequence.isBackwards);
        });
        // Marked backwards at rest, so the first click, which plays forward, folds the rows.
        m_BottomExpandTweenSequence.isBackwards = true;
    }

    private void OnBottomExpandButtonClick()
    {
        // Clicks during a run are ignored, which keeps isBottomExpand in step with the sequence
        // direction.
        if (m_BottomExpandTweenSequence.IsPlaying())
            return;

        if (isBottomExpand)
            m_BottomExpandTweenSequence.PlayForward();
        else
            m_BottomExpandTweenSequence.PlayBackwards();

        isBottomExpand = !isBottomExpand;
    }

    /// <summary>
    /// Only events for the main player count, and only area red points are handled. Those toggle
    /// the dot child of the collection button according to msg.Status.
    /// </summary>
    private void OnRedPointCallback(string uid, object obj)
    {
        if (PlayerDataHolder.MainPlayerUid != uid)
            return;
        
        var msg = obj as Proto_SC_RedPoint;

        if (msg.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_AREA)
        {
            // The message's own KUid must also be the main player's uid.
            if (msg.KUid != PlayerDataHolder.MainPlayerUid) return;
            m_Btn_Collection.transform.Find("dot").gameObject.SetActive(msg.Status);
        }
    }

    /// <summary>
    /// On a fast-equip event with fast equip switched on, this syncs the FastEquipPanel when its
    /// state differs from this panel's. It closes the panel if FastEquipDict is empty and opens it
    /// otherwise. Other event types, and a state that already matches, change nothing.
    /// </summary>
    private void OnItemEventCallback(ITEM_TYPE_EVENT type, object obj)
    {
        if(type == ITEM_TYPE_EVENT.FAST_EQUIP)
        {
            if (!Manager<ItemManager>.Instance.FastEquip)
                return;
            var panel = UIManager.GetUIPanel<FastEquipPanel>();
            if (panel.eUIState != eUIState)
            {
                if (Manager<ItemManager>.Instance.FastEquipDict.Count <= 0)
                {
                    panel.Close();
                    return;
                }
                panel.Open();
            }
        }
    }
}
