/*
 * Shared head-top UI for map entities: name label, badge, timed chat bubble and the NPC chat
 * button. Awake binds the parent CharacterEntity, wires the chat button and hides the bubble
 * parts, and SetOwner supplies the entity that subclasses listen to. For NPCs, InitNpc stores the
 * NPCEntity and its index, and a click on the button runs ShowNpcChatPanel. That method either
 * opens the chat panel at once or walks the player toward the NPC and polls until the player is
 * close enough. onMoveResult cancels the poll when the walk fails while the player is still far
 * away.
 */
using System;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Hotfix;

public abstract class EntityUIBase : MonoBehaviour
{
    [SerializeField]
    protected Image badge;

    public TextMeshProUGUI nameLabel;
    public RectTransform namaBack;

    [SerializeField]
    private TextMeshProUGUI bubbleText;

    [SerializeField]
    private GameObject bubbleObj;

    [SerializeField]
    private HudImage bubbleFace;

    [SerializeField]
    private Image bubbleFaceNormal;

    [SerializeField]
    private GameObject wordMsgObj;

    public MEvent3DTrigger npcChatButton;

    /// <summary>
    /// Subscription that hides the current bubble; ShowBubble replaces it on each new message.
    /// </summary>
    private IDisposable bubbleTimer;

    public object HideBubble { get; private set; }
    private NPCEntity data;
    /// <summary>
    /// Set only by InitNpc's delayed action and passed to NPCChatPanel when it opens.
    /// </summary>
    private int objIndex;

    protected EntityBase owner;
    public CharacterEntity entity;

    private TMP_Outline nameOutLine;
    /// <summary>
    /// Flags for the title parts that the subclass last turned on.
    /// </summary>
    protected EShowTile showTitle ;

    #region 初始化

    /// <summary>
    /// Expects to be a child of the object carrying CharacterEntity and expects nameLabel to be
    /// assigned, since nameLabel is read without a null check.
    /// </summary>
    private void Awake()
    {
        entity = transform.parent.GetComponent<CharacterEntity>();
        if (npcChatButton)
        {
            npcChatButton.AddMouseUpCallBack(ShowNpcChatPanel);
        }
        nameOutLine = nameLabel.gameObject.GetComponent<TMP_Outline>();
        if (bubbleFace != null)
        {
            bubbleFace.gameObject.SetActive(false);
        }
        if(wordMsgObj != null)
        {
            wordMsgObj.SetActive(false);
        }
        if(bubbleObj != null)
        {
            bubbleObj.SetActive(false);
        }
    }

    public void SetOwner(EntityBase owner)
    {
        this.owner = owner; 
    }
    #endregion

    /// <summary>
    /// 头顶 名字
    /// </summary>
    public void SetName(string name)
    {
        nameLabel.text = name;
    }

    /// <summary>
    /// 头顶 名字颜色
    /// </summary>
    public EntityUIBase SetNameColor(Color color)
    {
        nameLabel.color = color;
        return this;
    }
    /// <summary>
    /// Needs a TMP_Outline on the name label object, which Awake fetches.
    /// </summary>
    public void SetNameColor(Color color, Color outLineColor)
    {
        nameLabel.color = color;
        this.nameOutLine.effectColor = outLineColor;
    }

    /// <summary>
    /// 头顶 字体大小
    /// </summary>
    public EntityUIBase SetNameSize(int size)
    {
        nameLabel.fontSize = size;
        return this;
    }

    /// <summary>
    /// 头顶 名字显示
    /// </summary>
    public EntityUIBase SetNameEnabled(bool enable)
    {
        // The badge follows the name only once it has a sprite, so an entity that never loaded one
        // keeps it hidden.
        if (badge != null && badge.sprite != null)
        {
            badge.gameObject.SetActive(enable);
        }

        if(nameLabel != null)
        {
            nameLabel.gameObject.SetActive(enable);
        }
        return this;
    }

    /// <summary>
    /// 播放气泡
    /// </summary>
    public void ShowBubble(string str)
    {
        // Disposing the running timer gives each new bubble a full three seconds instead of
        // letting the older timer hide it.
        if (bubbleTimer != null)
        {
            bubbleTimer.Dispose();
        }
        bubbleObj.SetActive(true);
        int emojiIndex = Manager<ChatManager>.Instance.MatchChatFace(str);
        // A negative index from MatchChatFace means the text is not a chat face and is shown as
        // words; otherwise both face images get the matched sprite at native size.
        if (emojiIndex < 0)
        {
            if(wordMsgObj != null)
            {
                wordMsgObj.SetActive(true);
            }
            if (bubbleFace != null)
            {
                bubbleFace.gameObject.SetActive(false);
            }
            if (bubbleFaceNormal != null)
            {
                bubbleFaceNormal.gameObject.SetActive(false);
            }
            if (bubbleText != null)
            {
                bubbleText.text = str;
            }
        }
        else
        {
            if(wordMsgObj != null)
            {
                wordMsgObj.SetActive(false);
            }
            if (bubbleFace != null)
            {
                bubbleFace.gameObject.SetActive(true);
                bubbleFace.sprite = Manager<ChatManager>.Instance.GetEmojiSprite(emojiIndex);
                bubbleFace.SetNativeSize();
            }
            if (bubbleFaceNormal != null)
            {
                bubbleFaceNormal.gameObject.SetActive(true);
                bubbleFaceNormal.sprite = Manager<ChatManager>.Instance.GetEmojiSprite(emojiIndex);
                bubbleFaceNormal.SetNativeSize();
            }
        }
        // The first Interval tick, three seconds later, hides the bubble and disposes the
        // subscription, so it acts as a one-shot timer.
        bubbleTimer = Observable.Interval(TimeSpan.FromSeconds(3))
            .Subscribe(_ =>
            {
                bubbleObj.SetActive(false);
                bubbleTimer.Dispose();
                bubbleTimer = null;
            });
    }

    /// <summary>
    /// 初始化npc
    /// </summary>
    /// <param name="data"></param>
    /// <param name="npcindex"></param>
    public void InitNpc(NPCEntity data, int npcindex)
    {
        this.data = data;
        // Only showChat equal to 1 enables the chat button.
        bool flag = this.data.data.showChat == 1 ? true : false;

        int entityNameHeight = 0;
        float pivoty = 0f;
        int yRatio = 20;
        // Static pictures give a height and a pivot scaled by yRatio; animated ones give only a
        // height, and the borrowed animation data is recycled after reading it.
        if (!HotfixDef.CheckIsAnimator(data.data.animationDataID))
        {
            StaticPicInfo info = ExternalAbManager.GetStaticPicInfo(data.data.animationDataID);
            entityNameHeight = info.height;
            pivoty = (float)info.pivoty * yRatio;
        }
        else
        {
            AnimationGroupData animationData = Manager<AnimationManager>.Instance.GetAnimationData(data.data.animationDataID, true);
            entityNameHeight = animationData.height;
            Manager<AnimationManager>.Instance.RecycleAnimationData(animationData);
        }

        // y = height − pivoty + 15, so a height of 120 with info.pivoty 0.5 gives 120 − 10 + 15 =
        // 125.
        Vector3 ResultPos = new Vector2(bubbleObj.GetComponent<Transform>().localPosition.x, entityNameHeight - pivoty + 15);
  
        if (flag)
        {
            // The button is shown and objIndex set one frame later; until then objIndex keeps its
            // earlier value.
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                npcChatButton.gameObject.SetActive(true);
                objIndex = npcindex;
            });

        }
        else
        {
            npcChatButton.gameObject.SetActive(false);
        }
    }

    public void ShowNpcChatPanel(GameObject btnObj)
    {
        // Any walk in progress is cancelled first.
        Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);
        Vector2Int npcPos = this.data.location;
        var playerPosDiff = (npcPos - PlayerDataHolder.location);
        var xDiff = Math.Abs(playerPosDiff.x);
        var yDiff = Math.Abs(playerPosDiff.y);
        // Close means within 2 tiles on both axes; a player at (10,10) and an NPC at (13,11) give
        // xDiff 3, so the player walks first.
        if (xDiff > 2 || yDiff > 2)
        {
            MapPoint point = new MapPoint
                ((ushort)MonoSingleton<MapManager>.instance.currentFloor, (ushort)npcPos.x, (ushort)npcPos.y);
            // A poll left from an earlier click is disposed so only one poll runs.
            if (data.clickdisposable != null)
            {
                data.clickdisposable.Dispose();
            }
            // Every 200 ms the poll checks whether the player is within 2 tiles. Once close, it
            // faces the NPC, halts the walk and opens the panel one frame later, with
            // IsNpcLookFlag set for that frame.
            data.clickdisposable = Observable.Interval(TimeSpan.FromMilliseconds(200))
                .Subscribe(_ =>
                {
                    Vector2Int npcPosDiff = npcPos - PlayerDataHolder.location;
                    if (Math.Abs(npcPosDiff.x) <= 2 && Math.Abs(npcPosDiff.y) <= 2)
                    {
                        if (data.clickdisposable != null)
                        {
                            data.clickdisposable.Dispose();
                        }
                        Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(npcPos);
                        Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);
                        MonoSingleton<MapManager>.instance.IsNpcLookFlag = true;
                        CommonUtils.DelayFrameDoAction(1, () =>
                        {
                            MonoSingleton<MapManager>.instance.IsNpcLookFlag = false;
                            UIManager.GetUIPanel<NPCChatPanel>().Open(objIndex, "");
                        });
                    }
                });
            Manager<PlayerManager>.Instance.walkSystem.MoveTo
                (point, onMoveResult,false);
            // The NPC data is recorded once under its objindex; duplicates are skipped.
            if (!EntityDataHolder.characterDownDatas.ContainsKey(data.data.objindex))
            {
                EntityDataHolder.characterDownDatas.Add(data.data.objindex, data);
            }
        }
        else
        {
            Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(npcPos);
            Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);
            MonoSingleton<MapManager>.instance.IsNpcLookFlag = true;
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                MonoSingleton<MapManager>.instance.IsNpcLookFlag = false;
                UIManager.GetUIPanel<NPCChatPanel>().Open(objIndex, "");
            });
        }
    }

    /// <summary>
    /// A walk that ends short for any error other than SaveAndStop cancels the poll only if the
    /// player is still more than 2 tiles away; if the player is already close, the poll opens the
    /// panel on its next tick.
    /// </summary>
    private void onMoveResult(bool isReach, EWalkError errorCode)
    {
        if (!isReach && errorCode != EWalkError.SaveAndStop && data != null && data.clickdisposable != null)
        {
            Vector2Int npcPosDiff = data.location - PlayerDataHolder.location;
            if (Math.Abs(npcPosDiff.x) > 2 || Math.Abs(npcPosDiff.y) > 2)
            {
                data.clickdisposable.Dispose();
                data.clickdisposable = null;
            }
        }
    }

    /// <summary>
    /// Virtual so subclasses can add their own cleanup; CharacterUI calls this first.
    /// </summary>
    protected virtual void OnDestroy()
    {
        this.owner = null;
    }
}
