/*
 * Shows the after-refinement side of the pet refinement panel. It lists the rerolled base values
 * of the five attributes, the total tier score against the pet's maximum, and a colored tier
 * label. A lock toggle on each attribute bar edits the lock flags in the stored pet's ResetInfo
 * and sends all five flags through PetManager. SetData must run first, because it stores the pet
 * info and uid that the lock buttons, RefreshLock and PlayAnimation all read. PlayAnimation then
 * animates only the unlocked bars. It sets a flag that makes OnUpdate tick the bars until a 0.25
 * second delay calls OnComplete and the caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Elravex;

public class Com_RefinementAfterBg : IUIGeneral
{
    public ReferenceCollector collector = null;
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_refinementafterbg.prefab";

    #region Define

    // 根节点
    public GameObject m_Obj_Show;
    // 宠物头像
    public Com_PetHead m_Com_PetHead;
    // 名字
    public TextMeshProUGUI m_Txt_Name;
    // 天赋值
    public TextMeshProUGUI m_Txt_LuckValue;
    // 档位个数
    public Com_RefinementNumIcon m_Com_RefinementNumIcon;
    // 档位前图片
    public Image m_Img_Dang;
    // 档位
    public TextMeshProUGUI m_Txt_PetAttrStatus;
    // 总档位
    public TextMeshProUGUI m_Txt_TotalGears;
    // 当前档位样式  满档 ，X档
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    // 档位消减标识
    public TextMeshProUGUI m_Txt_TotalCut;
    // 体力
    public Com_AttributeBar2 m_Com_AttributeBarPhysical;
    // 力量
    public Com_AttributeBar2 m_Com_AttributeBarStrength;
    // 攻击
    public Com_AttributeBar2 m_Com_AttributeBarAttack;
    // 速度
    public Com_AttributeBar2 m_Com_AttributeBarSpeed;
    // 法术
    public Com_AttributeBar2 m_Com_AttributeBarMagic;
    // 提示根节点
    public GameObject m_Obj_Hide;

    #endregion

    #region Data

    // 锁定按钮组
    private Button[] m_Btn_Locks = null;
    // 锁定标识
    private GameObject[] m_Obj_Locks = null;
    /// <summary>
    /// The pet passed to the last SetData. The lock handlers modify its ResetInfo directly, so the
    /// local copy and the values sent to the server stay in step.
    /// </summary>
    private Proto_PetInfo m_Info = null;
    /// <summary>
    /// Uid passed to SetData, forwarded unchanged with each lock request.
    /// </summary>
    private string m_Uid = null;
    /// <summary>
    /// Snapshot of the five lock flags, in bar order physical, strength, attack, speed, magic,
    /// refreshed from m_Info.ResetInfo before each use.
    /// </summary>
    private bool[] m_LockInfos = null;
    /// <summary>
    /// Callback for a single animation run, invoked and cleared in OnComplete.
    /// </summary>
    private System.Action m_Callback = null;
    /// <summary>
    /// While true, OnUpdate forwards per-frame updates to the five attribute bars.
    /// </summary>
    private bool m_AniFlag = false;

    #endregion

    #region 系统函数

    // 创建后
    private void OnInit()
    {
        // OnInit reads m_Btn_Lock and m_Obj_Select from the attribute bars, so it has to run after
        // all five bars are initialized, as InitGeneralObjects does.
        m_LockInfos = new bool[5];

        // 锁定按钮组
        m_Btn_Locks = new Button[5] { m_Com_AttributeBarPhysical.m_Btn_Lock, m_Com_AttributeBarStrength.m_Btn_Lock, m_Com_AttributeBarAttack.m_Btn_Lock, m_Com_AttributeBarSpeed.m_Btn_Lock, m_Com_AttributeBarMagic.m_Btn_Lock };

        // 锁定标识
        m_Obj_Locks = new GameObject[5] { m_Com_AttributeBarPhysical.m_Obj_Select, m_Com_AttributeBarStrength.m_Obj_Select, m_Com_AttributeBarAttack.m_Obj_Select, m_Com_AttributeBarSpeed.m_Obj_Select, m_Com_AttributeBarMagic.m_Obj_Select };

        for (int i = 0; i < m_Btn_Locks.Length; i++)
        {
            // Copies the loop variable so that each listener keeps its own bar index instead of
            // all of them sharing the final value.
            var index = i;
            // The handler decides lock or unlock from whether the bar's select marker is visible,
            // not from the data flags. The flags are still re-read from m_Info so that the lock
            // count matches the server state.
            m_Btn_Locks[i].onClick.AddListener(() =>
            {

                // 步骤1.1：检查当前锁定状态与宠物服务器状态 - 同步锁定状态
                m_LockInfos[0] = m_Info.ResetInfo.VitalLock;
                m_LockInfos[1] = m_Info.ResetInfo.StrLock;
                m_LockInfos[2] = m_Info.ResetInfo.TghLock;
                m_LockInfos[3] = m_Info.ResetInfo.QuickLock;
                m_LockInfos[4] = m_Info.ResetInfo.MagicLock;

                // 步骤1.2：确定当前锁定请求 - 如果尚未锁定
                if (m_Obj_Locks[index].activeSelf == false)
                {
                    // 步骤1.3：计算当前锁定数量（排除本次点击）
                    int num1 = 0;
                    // Counts the attributes already locked; the click being handled is not counted
                    // yet.
                    for (int j = 0; j < m_LockInfos.Length; j++)
                    {
                        if (m_LockInfos[j])
                            num1++;
                    }

                    // 步骤1.4：检查锁定是否超过上限
                    if ((num1 + 1) > m_Info.ResetInfo.UnlockNum)
                    {
                        // 步骤1.5：处理未解锁直接锁定的情况
                        if (m_Info.ResetInfo.UnlockNum == 0)
                        {
                            // An UnlockNum of 0 gets its own message, so no lock can be added at
                            // all.
                            Manager<NotifyManager>.Instance.Tip("您当前尚不能锁档哟", false);
                        }
                        else
                        {
                            // Example: with UnlockNum 2 and two attributes already locked, 2 + 1 >
                            // 2, so the tip reports the limit of 2 and nothing changes.
                            Manager<NotifyManager>.Instance.Tip(string.Format("您当前只能锁{0}个档哟！", m_Info.ResetInfo.UnlockNum), false);
                        }
                        // Returning here leaves both the data flags and the marker as they were,
                        // and no request is sent.
                        return;
                    }

                    // 步骤1.6：设置锁定状态 - 与UI组件同步 （针对本地）
                    SetLock(index, true);

                    // 步骤1.7：显示锁定标识
                    m_Obj_Locks[index].SetActive(true);
                }
                else
                {
                    // 步骤1.8：线束锁定状态 - 与UI组件同步
                    SetLock(index, false);

                    // 步骤1.9：关闭锁定标识
                    m_Obj_Locks[index].SetActive(false);
                }
            });
        }
    }

    // 销毁
    private void OnClear()
    {
        // Drops the per-pet state and the callback, and stops any animation ticking.
        m_Btn_Locks = null;
        m_Obj_Locks = null;
        m_LockInfos = null;
        m_Info = null;
        m_LockInfos = null;
        m_Callback = null;
        m_AniFlag = false;
    }

    #endregion

    #region 共用模块
    public string GetResPath()
    {
        return RESPATH;
    }

    // 初始化
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }

    }

    // 初始化
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 根节点
        m_Obj_Show = objs[0] as GameObject;

        // 宠物头像
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[1] as ExportUI);

        // 名字
        m_Txt_Name = objs[2] as TextMeshProUGUI;

        // 天赋值
        m_Txt_LuckValue = objs[3] as TextMeshProUGUI;

        // 档位个数
        m_Com_RefinementNumIcon = new Com_RefinementNumIcon();
        m_Com_RefinementNumIcon.InitGeneralObjects(objs[4] as ExportUI);

        // 档位前图片
        m_Img_Dang = objs[5] as Image;

        // 档位
        m_Txt_PetAttrStatus = objs[6] as TextMeshProUGUI;

        // 总档位
        m_Txt_TotalGears = objs[7] as TextMeshProUGUI;

        // 当前档位样式  满档 ，X档
        m_Com_PetAttrStatus = new Com_PetAttrStatus();
        m_Com_PetAttrStatus.InitGeneralObjects(objs[8] as ExportUI);

        // 档位消减标识
        m_Txt_TotalCut = objs[9] as TextMeshProUGUI;

        // 体力
        m_Com_AttributeBarPhysical = new Com_AttributeBar2();
        m_Com_AttributeBarPhysical.InitGeneralObjects(objs[10] as ExportUI);

        // 力量
        m_Com_AttributeBarStrength = new Com_AttributeBar2();
        m_Com_AttributeBarStrength.InitGeneralObjects(objs[11] as ExportUI);

        // 攻击
        m_Com_AttributeBarAttack = new Com_AttributeBar2();
        m_Com_AttributeBarAttack.InitGeneralObjects(objs[12] as ExportUI);

        // 速度
        m_Com_AttributeBarSpeed = new Com_AttributeBar2();
        m_Com_AttributeBarSpeed.InitGeneralObjects(objs[13] as ExportUI);

        // 法术
        m_Com_AttributeBarMagic = new Com_AttributeBar2();
        m_Com_AttributeBarMagic.InitGeneralObjects(objs[14] as ExportUI);

        // 提示
        m_Obj_Hide = objs[15] as GameObject;

        #region

        // 创建后
        this.OnInit();

        #endregion
    }

    // 清理
    public void ClearGeneralObjects()
    {
        #region

        // 销毁
        this.OnClear();

        #endregion

        // OnClear runs before the sub-components are cleared, so the lock arrays that hold
        // references into the bars are released first.
        this.collector = null;

        // 根节点
        m_Obj_Show = null;

        // 宠物头像
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;

        // 名字
        m_Txt_Name = null;

        // 天赋值
        m_Txt_LuckValue = null;

        // 档位个数
        m_Com_RefinementNumIcon.ClearGeneralObjects();
        m_Com_RefinementNumIcon = null;

        // 档位前图片
        m_Img_Dang = null;

        // 档位
        m_Txt_PetAttrStatus = null;

        // 总档位
        m_Txt_TotalGears = null;

        // 当前档位样式  满档 ，X档
        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;

        // 档位消减标识
        m_Txt_TotalCut = null;

        // 体力
        m_Com_AttributeBarPhysical.ClearGeneralObjects();
        m_Com_AttributeBarPhysical = null;

        // 力量
        m_Com_AttributeBarStrength.ClearGeneralObjects();
        m_Com_AttributeBarStrength = null;

        // 攻击
        m_Com_AttributeBarAttack.ClearGeneralObjects();
        m_Com_AttributeBarAttack = null;

        // 速度
        m_Com_AttributeBarSpeed.ClearGeneralObjects();
        m_Com_AttributeBarSpeed = null;

        // 法术
        m_Com_AttributeBarMagic.ClearGeneralObjects();
        m_Com_AttributeBarMagic = null;

        // 提示
        m_Obj_Hide = null;
    }
    #endregion

    #region 刷新数据

    // 设置锁定状态
    private void SetLock(int index, bool flg)
    {
        // 修改数据
        switch (index)
        {
            case 0:
                // Index mapping has to match the bar order used in m_Btn_Locks and m_LockInfos. An
                // index outside 0 to 4 changes no flag, but the request below is still sent.
                m_Info.ResetInfo.VitalLock = flg;
                break;
            case 1:
                m_Info.ResetInfo.StrLock = flg;
                break;
            case 2:
                m_Info.ResetInfo.TghLock = flg;
                break;
            case 3:
                m_Info.ResetInfo.QuickLock = flg;
                break;
            case 4:
                m_Info.ResetInfo.MagicLock = flg;
                break;
        }

        // Sends the full set of five lock flags along with the pet's Index, not only the flag that
        // changed.
        Manager<PetManager>.Instance.SendResetFile(m_Uid, "宠物锁档",
                                                         m_Info.Index,
                                                         m_Info.ResetInfo.VitalLock,
                                                         m_Info.ResetInfo.StrLock,
                                                         m_Info.ResetInfo.TghLock,
                                                         m_Info.ResetInfo.QuickLock,
                                                         m_Info.ResetInfo.MagicLock,
                                                         -2,
                                                         -2,
                                                         -2,
                                                         -2,
                                                         -2);
    }

    // 锁定信息刷新
    private void RefreshLock()
    {
        // 步骤1.1：检查当前锁定状态与宠物服务器状态 - 同步锁定状态
        m_LockInfos[0] = m_Info.ResetInfo.VitalLock;
        m_LockInfos[1] = m_Info.ResetInfo.StrLock;
        m_LockInfos[2] = m_Info.ResetInfo.TghLock;
        m_LockInfos[3] = m_Info.ResetInfo.QuickLock;
        m_LockInfos[4] = m_Info.ResetInfo.MagicLock;

        // 步骤2：同步锁定UI与数据状态
        for (int i = 0; i < m_LockInfos.Length; i++)
        {
            // Each select marker is set straight from the data flags. This realigns the UI after a
            // SetData or any server-side change.
            m_Obj_Locks[i].SetActive(m_LockInfos[i]);
        }
    }

    /// <summary>
    /// Reuses the pet from the last SetData. Bars whose attribute is locked are not given SetPlay,
    /// so they keep their current display while the unlocked ones animate toward the ResetInfo base
    /// against each maximum.
    /// </summary>
    public void PlayAnimation(System.Action _callback)
    {
        m_Callback = _callback;

        // 更换根节点
        m_Obj_Hide.SetActive(false);
        m_Obj_Show.SetActive(true);

        // 刷新锁定状态
        RefreshLock();

        // 宠物头像
        m_Com_PetHead.SetData(m_Info, false);

        // 名字
        m_Txt_Name.text = m_Info.Name;


        // 重置当前宠物的属性
        int nowA1 = Manager<PetManager>.Instance.GetPetNowBaseValue(m_Info);

        // 宠物满档值
        int maxA1 = Manager<PetManager>.Instance.GetPetTotalBaseValue(m_Info);

        // 总档位差
        int chBase = nowA1 - maxA1;

        // 档位
        if (chBase >= 0)
        {
            // The tier is chosen from chBase = current minus total from PetManager. Zero or above
            // counts as full, and the extra format argument does not appear in the text.
            m_Txt_PetAttrStatus.text = string.Format("<color=#eba600>满档</color>", nowA1 - maxA1);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize();
        }
        else if (chBase >= -5 && chBase < 0)
        {
            // Example: current 40 and total 43 give chBase -3, which falls in the -5..-1 tier and
            // shows "-3档" with that tier's color and sprite.
            m_Txt_PetAttrStatus.text = string.Format("<color=#ff59ee>{0}档</color>", nowA1 - maxA1);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize();
        }
        else if (chBase >= -10 && chBase < -5)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#27b0ff>{0}档</color>", nowA1 - maxA1);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize();
        }
        else if (chBase < -10)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#939393>{0}档</color>", nowA1 - maxA1);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize();
        }

        // 体力
        if (m_LockInfos[0] == false)
            m_Com_AttributeBarPhysical.SetPlay(m_Info.ResetInfo.Vitalbase, m_Info.Maxvitalbase);

        // 力量
        if (m_LockInfos[1] == false)
            m_Com_AttributeBarStrength.SetPlay(m_Info.ResetInfo.Strbase, m_Info.Maxstrbase);

        // 攻击
        if (m_LockInfos[2] == false)
            m_Com_AttributeBarAttack.SetPlay(m_Info.ResetInfo.Tghbase, m_Info.Maxtghbase);

        // 速度
        if (m_LockInfos[3] == false)
            m_Com_AttributeBarSpeed.SetPlay(m_Info.ResetInfo.Quickbase, m_Info.Maxquickbase);

        // 法术
        if (m_LockInfos[4] == false)
            m_Com_AttributeBarMagic.SetPlay(m_Info.ResetInfo.Magicbase, m_Info.Maxmagicbase);

        // OnComplete is scheduled 0.25 seconds later, and that delay is all that ends the
        // animation.
        CommonUtils.DelaySecondDoAction(0.25f, () =>
        {
            this.OnComplete();
            return;
        }, true);

        // Set after scheduling. This is safe because the delayed action runs later, and it is what
        // lets OnUpdate start ticking the bars.
        m_AniFlag = true;
    }

    // 动画完成
    private void OnComplete()
    {
        // The callback is taken and cleared before the flag is reset, so a second delay would find
        // no callback to call again.
        if (m_Callback != null)
            m_Callback();

        m_Callback = null;

        m_AniFlag = false;
    }

    #endregion

    // 刷新数据
    public void SetData(string uid, Proto_PetInfo info)
    {
        // The uid and info are stored even when the view then switches to the hint root, so the
        // lock buttons keep a pet to act on.
        m_Uid = uid;

        m_Info = info;

        // With no ResetInfo, or UseFlag off, only the hint root is shown and none of the widgets
        // below are refreshed.
        if (info.ResetInfo == null || info.ResetInfo.UseFlag == false)
        {

            // 更换根节点
            m_Obj_Hide.SetActive(true);
            m_Obj_Show.SetActive(false);

            return;
        }

        // 更换根节点
        m_Obj_Hide.SetActive(false);
        m_Obj_Show.SetActive(true);

        // 刷新锁定状态
        RefreshLock();

        // 宠物头像
        m_Com_PetHead.SetData(info, false);

        // 名字
        m_Txt_Name.text = info.Name;

        // 档位个数
        m_Com_RefinementNumIcon.SetData(info);

        // 当前宠物属性值
        int value = info.ResetInfo.Vitalbase + info.ResetInfo.Strbase + info.ResetInfo.Tghbase + info.ResetInfo.Quickbase + info.ResetInfo.Magicbase + (info.NowVitalStar + info.NowStrStar + info.NowTghStar + info.NowQuickStar + info.NowMagicStar) - (info.Initvitalstar + info.Initstrstar + info.Inittghstar + info.Initquickstar + info.Initmagicstar);

        // 宠物满档
        var maxvalue = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);

        // 总档位
        m_Txt_TotalGears.text = string.Format("{0}/{1}", value, maxvalue);

        // 档位消减标识
        m_Txt_TotalCut.text = value != maxvalue ? string.Format("(减{0}档)", maxvalue - value) : "(满档)";

        // 体力
        int eval = info.ResetInfo.Vitalbase == info.Nowvitalbase ? 0 : (info.ResetInfo.Vitalbase > info.Nowvitalbase ? 2 : 1);
        // The total adds the five ResetInfo bases to the stars gained since the initial stars.
        // Example: bases 8+7+9+6+10 = 40 and star gain 2 give 42; against a maximum of 45 that
        // shows "42/45" and "(减3档)". eval is 0 when the rerolled base equals the current base, 2
        // when it is higher and 1 when it is lower.
        m_Com_AttributeBarPhysical.SetData(info.ResetInfo.Vitalbase,
                                            info.Maxvitalbase,
                                            eval,
                                            info.NowVitalStar - info.Initvitalstar);

        // 力量
        eval = info.ResetInfo.Strbase == info.Nowstrbase ? 0 : (info.ResetInfo.Strbase > info.Nowstrbase ? 2 : 1);
        m_Com_AttributeBarStrength.SetData(info.ResetInfo.Strbase,
                                            info.Maxstrbase,
                                            eval,
                                            info.NowStrStar - info.Initstrstar);

        // 攻击
        eval = info.ResetInfo.Tghbase == info.Nowtghbase ? 0 : (info.ResetInfo.Tghbase > info.Nowtghbase ? 2 : 1);
        m_Com_AttributeBarAttack.SetData(info.ResetInfo.Tghbase,
                                            info.Maxtghbase,
                                            eval,
                                            info.NowTghStar - info.Inittghstar);

        // 速度
        eval = info.ResetInfo.Quickbase == info.Nowquickbase ? 0 : (info.ResetInfo.Quickbase > info.Nowquickbase ? 2 : 1);
        m_Com_AttributeBarSpeed.SetData(info.ResetInfo.Quickbase,
                                            info.Maxquickbase,
                                            eval,
                                            info.NowQuickStar - info.Initquickstar);

        // 法术
        eval = info.ResetInfo.Magicbase == info.Nowmagicbase ? 0 : (info.ResetInfo.Magicbase > info.Nowmagicbase ? 2 : 1);
        m_Com_AttributeBarMagic.SetData(info.ResetInfo.Magicbase,
                                            info.Maxmagicbase,
                                            eval,
                                            info.NowMagicStar - info.Initmagicstar);

        // 档位
        int chBase = value != maxvalue ? (value - maxvalue) : 0;

        // 档位
        if (chBase >= 0)
        {
            // chBase is 0 whenever value equals maxvalue, so a matching total always lands in the
            // full tier. The ranges below match those in PlayAnimation.
            m_Txt_PetAttrStatus.text = string.Format("<color=#eba600>满档</color>");

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize();
        }
        else if (chBase >= -5 && chBase < 0)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#ff59ee>{0}档</color>", chBase);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize();
        }
        else if (chBase >= -10 && chBase < -5)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#27b0ff>{0}档</color>", chBase);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize();
        }
        else if (chBase < -10)
        {
            m_Txt_PetAttrStatus.text = string.Format("<color=#939393>{0}档</color>", chBase);

            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize();
        }
    }


    /// <summary>
    /// Must be called every frame by the owner. The bars move only between PlayAnimation and
    /// OnComplete.
    /// </summary>
    public void OnUpdate()
    {
        if (m_AniFlag == true)
        {

            m_Com_AttributeBarPhysical.OnUpdate();

            m_Com_AttributeBarStrength.OnUpdate();

            m_Com_AttributeBarAttack.OnUpdate();

            m_Com_AttributeBarSpeed.OnUpdate();

            m_Com_AttributeBarMagic.OnUpdate();
        }
    }
}
