/*
 * Drives one leaderboard row: it binds six widgets, shows a rank, a name and a value, and opens
 * the ranked player's info when the detail button is pressed. The row's own CustomButton, on the
 * collector's root object, carries the ranked player's uid in SignString. SetRank records the
 * viewer's uid so that a click on one's own row shows a tip instead. Otherwise the player is
 * queried and PlayerInfoPanel opens with the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class Com_LeaderBoadLine1: IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_leaderboadline1.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public GameObject m_Obj_Select;
    public Image m_Img_Id;
    public TMPro.TextMeshProUGUI m_Txt_Id;
    public TMPro.TextMeshProUGUI m_Txt_PetName;
    public TMPro.TextMeshProUGUI m_Txt_Num;
    public CustomButton m_Btn_Detial;
    public CustomButton Button;
    private string m_SelfKuid;


    private void OnInit()
    {
        // OnInit runs at the end of InitGeneralObjects, so the collector and the detail button are
        // already bound here.
        Button = collector.gameObject.GetComponent<CustomButton>();
        m_Btn_Detial.onClick.AddListener(OnClickDetial);
    }

    private void OnClear()
    {
        Button.RemoveClickListener();
        Button=null;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objects = collector.ReferenceMap;
        m_Obj_Select = objects[0] as GameObject;
        m_Img_Id = objects[1] as Image;
        m_Txt_Id = objects[2] as TMPro.TextMeshProUGUI;
        m_Txt_PetName = objects[3] as TMPro.TextMeshProUGUI;
        m_Txt_Num = objects[4] as TMPro.TextMeshProUGUI;
        m_Btn_Detial = objects[5] as CustomButton;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear must run before the fields are nulled, because it uses Button.
        OnClear();

        collector = null;
        m_Obj_Select = null;
        m_Img_Id = null;
        m_Txt_Id = null;
        m_Txt_PetName = null;
        m_Txt_Num = null;
        m_Btn_Detial = null;
    }

    public void SetRank(int id,string selfUid)
    {
        m_SelfKuid = selfUid;
        m_Img_Id.gameObject.SetActive(false);
        m_Txt_Id.gameObject.SetActive(true);
        // The image is hidden, and the rank is drawn as text built by ConvertNumberToSprite.
        m_Txt_Id.text = Manager<LeaderboardManager>.Instance.ConvertNumberToSprite(id);
    }

    public void SetName(string name)
    {
        m_Txt_PetName.text = name;
    }

    public void SetNum(string num)
    {
        m_Txt_Num.text = num;
    }

    void OnClickDetial()
    {
        // Compares the viewer's uid from SetRank with the uid stored on this row's button.
        if (m_SelfKuid==Button.SignString)
        {
            Manager<NotifyManager>.Instance.Tip("不能查看自己哦！");
            return;
        }
        // The query result arrives in OnClickItemCallBack, which opens the info panel.
        PlayerDataHolder.initQueryCharacterInfo(Button.SignString, null, OnClickItemCallBack);
    }
    private void OnClickItemCallBack(Proto_PlayerInfo info)
    {
        PlayerInfoData data = new PlayerInfoData();
        data.info = info;
        data.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(data);
    }
}
