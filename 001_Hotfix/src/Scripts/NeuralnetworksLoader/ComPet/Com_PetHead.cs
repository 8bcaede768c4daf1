/*
 * A pet portrait widget showing a frame, head icon, level and corner markers, filled from a live
 * pet record, an entity or a config row. Every SetData overload clamps the frame index to 0–2 and
 * draws the frame through SetHeadBox, and a null record or a zero icon id falls back to SetEmpty.
 * Only the Proto_PetInfo overload assigns m_Info, which drives the mutation and wild markers and
 * the drag handlers. OnEnter records the hovered pet in PetManager, and OnEndDrag asks PetManager
 * to swap that pet with this one. InitGeneralObjects must run first, because OnInit loads the grey
 * material and wires the pointer callbacks.
 */
using cfg;
using cfg.Pet;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Com_PetHead : IUIGeneral
{
    //GeneratedCodeBegin
    public CustomButton Button;

    //GeneratedCodeEnd
    public const string RESPATH = "assets/res/prefabs/ui/common/com_pethead.prefab";

    public ReferenceCollector collector;

    public Image m_Img_Bg;
    public Image m_Img_Head;
    public Image m_Img_shut;
    public Image m_Img_Lock;
    public Image m_Img_Empty;
    public GameObject m_Obj_Level;
    public TextMeshProUGUI m_Txt_Level;
    public Image m_Img_Select;
    public Image m_Img_Mutation; //变异角标
    public Image m_Img_Wild;
    public Image m_Img_RedDot;

    /// <summary>
    /// Holds the pet last passed to SetData(Proto_PetInfo). While it is null, dragging and hover
    /// recording do nothing.
    /// </summary>
    private Proto_PetInfo m_Info;
    public EnemyCommBaseConfig m_PetConfig;

    private PointerClickListener pointerClick;
    /// <summary>
    /// This image belongs to the caller and is shown and moved during a drag. Passing null turns
    /// drag visuals off.
    /// </summary>
    private Image m_DragImage;

    /// <summary>
    /// 设置 头像
    /// </summary>
    /// <param name="info"></param>
    /// <param name="isLock">是否置灰</param>
    public void SetData(Proto_PetInfo info, bool isLock = false, Image dragimg = null)
    {
        // Both fields are assigned before the null check, so SetData(null) also clears the drag
        // source. Grey is reset first so a reused head does not stay greyed.
        m_Info = info;
        m_DragImage = dragimg;
        SetHeadGrey(false);
        if (info == null)
        {
            SetEmpty();
            return;
        }

        // With isLock true, the shut overlay shows only when LockStatus is 1. With isLock false it
        // is always hidden.
        if (isLock)
        {
            m_Img_shut.gameObject.SetActive(info.LockStatus == 1);
        }
        else
        {
            m_Img_shut.gameObject.SetActive(false);
        }

        Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head,(uint)info.AnimationDataID);
        Color color = m_Img_Head.color;
        color.a = 255;  //宠物头像可能会被透明度设为30
        m_Img_Head.color = color;
        // Clamp example: Headid 5 becomes 2, -1 becomes 0, and 1 stays 1, which selects
        // img_petbox_1.
        int headBox = info.Headid;
        if (headBox < 0)
        {
            headBox = 0;
        }
        else if (headBox > 2)
        {
            headBox = 2;
        }
        SetHeadBox(headBox, info.Level);
        // These two read the m_Info assigned above, so they must run after it.
        SetMutation();
        SetWild();
    }

    /// <summary>
    /// Never assigns m_Info, so the mutation and wild markers are simply hidden. A previously
    /// stored pet still answers drag and hover events.
    /// </summary>
    public void SetData(MyEntity info)
    {
        SetHeadGrey(false);
        if (info.avatarID == 0)
        {
            SetEmpty();
            return;
        }

        Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head,info.avatarID);
        int headBox = info.headFrame;
        if (headBox < 0)
        {
            headBox = 0;
        }
        else if (headBox > 2)
        {
            headBox = 2;
        }
        SetHeadBox(headBox, info.level);
        
        m_Img_Mutation.gameObject.SetActive(false);
        m_Img_Wild.gameObject.SetActive(false);
    }
    public void SetLockState(bool locked)
    {
        m_Img_Lock.gameObject.SetActive(locked);
    }
    /// <summary>
    /// m_PetConfig is stored even when the head falls back to empty. Passing level 0 leaves the
    /// level object alone in SetHeadBox, so it is hidden explicitly below.
    /// </summary>
    public void SetData(EnemyCommBaseConfig info, bool Grey = false)
    {
        m_PetConfig = info;
        if (info.ETIMGNUMBER == 0)
        {
            SetEmpty();
            return;
        }

        Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head,(uint)info.ETIMGNUMBER);

        int headBox = info.ETRARE;
        if (headBox < 0)
        {
            headBox = 0;
        }
        else if (headBox > 2)
        {
            headBox = 2;
        }
        SetHeadBox(headBox, 0);
        SetHeadGrey(Grey);
        m_Img_Mutation.gameObject.SetActive(false);
        m_Img_Wild.gameObject.SetActive(false);
        m_Obj_Level.SetActive(false);
    }

    /// <summary>
    /// Uses frame sprite 2 whatever frame was shown before. Clearing the head sprite also stops
    /// OnBeginDrag, which requires a sprite.
    /// </summary>
    public void SetEmpty()
    {
        m_Img_Head.sprite = null;
        m_Img_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/petresource/img_petbox_2.png");
        m_Img_RedDot.gameObject.SetActive(false);
        m_Txt_Level.text = "";
        m_Img_Mutation.gameObject.SetActive(false);
        m_Img_Wild.gameObject.SetActive(false);
        m_Obj_Level.SetActive(false);
        SetHeadGrey(false);
    }

    /// <summary>
    /// Changes only the head icon and leaves the frame and level as they are, unless headId is 0,
    /// which empties the whole head.
    /// </summary>
    public void SetHead(int headId)
    {
        // 头像
        if (headId == 0)
        {
            SetEmpty();
            return;
        }

        Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, (uint)headId);
    }

    /// <summary>
    /// Both branches load the same frame sprite. Level 0 clears the text but does not hide the
    /// level object, so callers hide it themselves. For example, boxId 1 with level 12 loads
    /// img_petbox_1.png, shows "12" and activates the level object.
    /// </summary>
    public void SetHeadBox(int boxId, int level)
    {
        // 底框
        int boxIndex = boxId;
        // 头像级别  
        if (level == 0)
        {
            m_Img_Bg.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/petresource/img_petbox_{0}.png", boxIndex));
            m_Txt_Level.text = "" ;
        }
        else
        {
            m_Img_Bg.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/petresource/img_petbox_{0}.png", boxIndex));
            m_Txt_Level.text = level.ToString();
            m_Obj_Level.SetActive(true);
        }
    }

    /// <summary>
    /// Needs a pet, a loaded head sprite and a drag image, and copies the current head sprite onto
    /// the drag image.
    /// </summary>
    public void OnBeginDrag(GameObject thisObj, PointerEventData eventData)
    {
        if (m_Info == null || m_Img_Head.sprite == null || m_DragImage == null)
        {
            return;
        }
        m_DragImage.sprite = m_Img_Head.sprite;
        m_DragImage.gameObject.SetActive(true);
    }

    public void OnDrag(GameObject thisObj, PointerEventData eventData)
    {
        if (m_Info == null || m_DragImage == null)
        {
            return;
        }
        Vector2 position;
        // The mouse position is converted into the local space of this head's grandparent rect.
        // The drag image lines up with the pointer only if its parent shares that space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(collector.transform.parent.parent as RectTransform, Input.mousePosition, UIManager.UICamera, out position);
        m_DragImage.transform.localPosition = position;
    }

    public void OnEndDrag(GameObject thisObj, PointerEventData eventData)
    {
        if (m_DragImage == null)
        {
            return;
        }
        // The drag image is hidden before any check, so it disappears even when the drop is
        // ignored. A drop counts only if the raycast hit an object and no battle is running.
        m_DragImage.gameObject.SetActive(false);
        if (eventData.pointerCurrentRaycast.gameObject == null || BattleDataHolder.IsInBattle)
        {
            return;
        }
        
        // PointerPetData is whichever pet OnEnter last recorded. It is paired with this head's
        // pet, and no request is sent when both have the same Index.
        Proto_PetInfo startPetData = Manager<PetManager>.Instance.PointerPetData;
        Proto_PetInfo endPetData = m_Info;
        if (startPetData!=null  && endPetData!=null)
        {
            if (endPetData.Index != startPetData.Index)
            {
                Manager<PetManager>.Instance.SendPetHeadExchange("宠物换位",endPetData.Index,startPetData.Index
                    ,PlayerDataHolder.SelectPlayerUid);
            }
        }
    }

    /// <summary>
    /// Heads without a pet do not overwrite the recorded value, so the last real pet hovered stays
    /// recorded.
    /// </summary>
    public void OnEnter(GameObject thisObj, PointerEventData eventData)
    {
        if (m_Info != null)
        {
            Manager<PetManager>.Instance.PointerPetData = m_Info;
        }
    }

    private void SetMutation() //变异
    {
        if (m_Info != null)
        {
            m_Img_Mutation.gameObject.SetActive(m_Info.Mutation);
        }
        else
        {
            m_Img_Mutation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The marker shows only when Wild is above 1. Values of 1 or below hide it.
    /// </summary>
    private void SetWild() //野化
    {
        if (m_Info != null)
        {
            m_Img_Wild.gameObject.SetActive(m_Info.Wild > 1);//0 正常 -1 无 1 调查
        }
        else
        {
            m_Img_Wild.gameObject.SetActive(false);
        }
    }

    private Material m_Mat;
    
    /// <summary>
    /// Passing false, or calling this before OnInit or after OnClear while m_Mat is null, sets the
    /// material to null, so the head is not greyed.
    /// </summary>
    public void SetHeadGrey(bool flg)
    {
        m_Img_Head.material = flg ? m_Mat : null;
        m_Img_Bg.material = flg ? m_Mat : null;
    }

    #region 模板方法

    /// <summary>
    /// The callbacks are assigned with =, so binding again replaces them instead of stacking them.
    /// Without a PointerClickListener, dragging and hover are never wired.
    /// </summary>
    private void OnInit()
    {
        m_Mat = Singleton<MaterialManager>.Instance.GetMaterial("ImageGreyShader");
        Button = collector.gameObject.GetComponent<CustomButton>();
        pointerClick = collector.gameObject.GetComponent<PointerClickListener>();
        if (pointerClick != null)
        {
            pointerClick.onBeginDrag = OnBeginDrag;
            pointerClick.onEndDrag = OnEndDrag;
            pointerClick.onDrag = OnDrag;
            pointerClick.onEnter = OnEnter;
        }
    }

    /// <summary>
    /// SetHeadGrey still uses the images here, which is why ClearGeneralObjects calls OnClear
    /// before it nulls them.
    /// </summary>
    private void OnClear()
    {
        m_Mat = null;
        Button = null;
        m_Info = null;
        m_DragImage = null;
        m_PetConfig = null;
        SetHeadGrey(false);
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// The eleven slots are positional and must match the prefab's order: background, head, shut,
    /// lock, empty, level object, level text, select, mutation, wild, red dot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        {
            var objs = collector.ReferenceMap;
            m_Img_Bg = objs[0] as Image;
            m_Img_Head = objs[1] as Image;
            m_Img_shut = objs[2] as Image;
            m_Img_Lock = objs[3] as Image;
            m_Img_Empty = objs[4] as Image;
            m_Obj_Level = objs[5] as GameObject;
            m_Txt_Level = objs[6] as TextMeshProUGUI;
            m_Img_Select = objs[7] as Image;
            m_Img_Mutation = objs[8] as Image;
            m_Img_Wild = objs[9] as Image;
            m_Img_RedDot = objs[10] as Image;
        }
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Bg = null;
        m_Img_Head = null;
        m_Img_shut = null;
        m_Img_Lock = null;
        m_Img_Empty = null;
        m_Obj_Level = null;
        m_Txt_Level = null;
        m_Img_Select = null;
        m_Img_Mutation = null;
        m_Img_Wild = null;
        m_Img_RedDot = null;
    }

    #endregion
}
