/*
 * Fills one toggle entry that represents either a player or a pet, with a head icon and frame, a
 * name, a health icon and word, and two bars. Each SetData overload shows one of the two head
 * components, hides the other, and then fills the name, health state and bars from its own data
 * type. InitGeneralObjects reads nine references from ReferenceMap in a fixed order, builds the
 * nested head and bar components from their ExportUI slots, and caches the CustomToggle found on
 * the same object. ClearGeneralObjects releases the nested components and the toggle.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Client.Hotfix;

public class Com_UseItemSelectTog : IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/com_useitemselecttog.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Unlock;
    public Com_PlayerHead m_Com_PlayerHead;
    public Com_PetHead m_PetHeadButton;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_NameSelect;
    public Image m_Img_healthyflag;
    public TextMeshProUGUI m_Txt_Healthy;
    public Com_RedBat m_Com_RedBat;
    public Com_BlueBat m_Com_BlueBat;

    public CustomToggle toggle;

    /// <summary>
    /// Fetches the toggle only when none is set, so repeated initialisation keeps the first one
    /// until OnClear resets it.
    /// </summary>
    void OnInit() {
        if(toggle == null) {
            toggle = this.collector.GetComponent<CustomToggle>();
        }
    }
    void OnClear() {
        toggle = null;
    }

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null) {
            InitGeneralObjects(col);
        }
    }

    /// <summary>
    /// Slots 1, 2, 7 and 8 are ExportUI roots for nested components; the remaining slots are plain
    /// references.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] array = collector.ReferenceMap;
        m_Obj_Unlock = array[0] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(array[1] as ExportUI);
        m_PetHeadButton = new Com_PetHead();
        m_PetHeadButton.InitGeneralObjects(array[2] as ExportUI);
        m_Txt_Name = array[3] as TextMeshProUGUI;
        m_Txt_NameSelect = array[4] as TextMeshProUGUI;
        m_Img_healthyflag = array[5] as Image;
        m_Txt_Healthy = array[6] as TextMeshProUGUI;
        m_Com_RedBat = new Com_RedBat();
        m_Com_RedBat.InitGeneralObjects(array[7] as ExportUI);
        m_Com_BlueBat = new Com_BlueBat();
        m_Com_BlueBat.InitGeneralObjects(array[8] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        this.collector = null;
        m_Obj_Unlock = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_PetHeadButton.ClearGeneralObjects();
        m_PetHeadButton = null;
        m_Txt_Name = null;
        m_Txt_NameSelect = null;
        m_Img_healthyflag = null;
        m_Txt_Healthy = null;
        m_Com_RedBat.ClearGeneralObjects();
        m_Com_RedBat = null;
        m_Com_BlueBat.ClearGeneralObjects();
        m_Com_BlueBat = null;
    }

    /// <summary>
    /// Player backpack data shows the player head and hides the pet head; the health icon and word
    /// both come from PetManager using Injury, and the blue bar shows Fp against Maxfp.
    /// </summary>
    public void SetData(Proto_BackpackData info) {
        m_Com_PlayerHead.collector.gameObject.SetActive(true);
        m_PetHeadButton.collector.gameObject.SetActive(false);
        //头像 播id
        m_Com_PlayerHead.SetHead(info.Head - 2);
        //头像框
        m_Com_PlayerHead.SetBox(info.HeadFrame, info.Lv);
        m_Txt_Name.text = info.Name;
        //健康状态
        m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
        m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(info.Injury);
        m_Com_RedBat.SetData(info.Hp, info.Maxhp);
        m_Com_BlueBat.SetData(info.Fp, info.Maxfp);
    }
    /// <summary>
    /// Pet backpack data shows the pet head, using AnimationDataID for the image and Headid with Lv
    /// for the frame.
    /// </summary>
    public void SetData(Proto_BackpackDataPet info) {
        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_PetHeadButton.collector.gameObject.SetActive(true);
        //头像 播id
        m_PetHeadButton.SetHead(info.AnimationDataID);
        //头像框
        m_PetHeadButton.SetHeadBox(info.Headid, info.Lv);
        m_Txt_Name.text = info.Name;
        //健康状态
        m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
        m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(info.Injury);
        m_Com_RedBat.SetData(info.Hp, info.Maxhp);
        m_Com_BlueBat.SetData(info.Fp, info.Maxfp);
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    public void SetData(Proto_ObjInfo info,bool isPlayer) {
        // isPlayer chooses which head component is shown. Unlike the two backpack overloads, the
        // blue bar here shows Mp against Maxmp instead of Fp.
        if(isPlayer) {
            m_Com_PlayerHead.collector.gameObject.SetActive(true);
            m_PetHeadButton.collector.gameObject.SetActive(false);
            //头像 播id
            m_Com_PlayerHead.SetHead(info.Head - 2);
            //头像框
            m_Com_PlayerHead.SetBox(info.HeadFrame, info.Lv);
        } else {
            m_Com_PlayerHead.collector.gameObject.SetActive(false);
            m_PetHeadButton.collector.gameObject.SetActive(true);
            //头像 播id
            m_PetHeadButton.SetHead(info.AnimationDataID);
            //头像框
            m_PetHeadButton.SetHeadBox(info.Headid, info.Lv);
        }
        
        m_Txt_Name.text = info.Name;
        //健康状态
        m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
        m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(info.Injury);
        m_Com_RedBat.SetData(info.Hp, info.Maxhp);
        m_Com_BlueBat.SetData(info.Mp, info.Maxmp);
    }
}
