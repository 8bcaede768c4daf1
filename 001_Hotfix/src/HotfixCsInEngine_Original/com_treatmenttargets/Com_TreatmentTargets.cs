/*
 * Shows one treatment target row, either a pet or the logged-in player, with its name, injury
 * status, health text and a gold price. SetPet and SetPlayer each show one head component and hide
 * the other. Each then fills the shared name, status and Com_Money fields from PetData or
 * PlayerData, with the injury turned into a sprite and a text through PetManager. The root Toggle,
 * found in OnInit, swaps the money background between selected and unselected sprites.
 * InitGeneralObjects binds the nested heads and money from ReferenceMap before OnInit runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;

//治疗地图上图标Sp
public class Com_TreatmentTargets: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_treatmenttargets.prefab";

	public  ReferenceCollector collector;
	public  Com_PlayerHead m_Com_PlayerHead;
	public  Com_PetHead m_Com_PetHead;
	public  TMPro.TextMeshProUGUI m_Txt_Name;
	public  TMPro.TextMeshProUGUI m_Txt_Healthy;
	public  UnityEngine.UI.Image m_Img_Status;
	public  Com_Money m_Com_Money;
    #region 逻辑方法
    public Toggle toggle;
	
	private void OnInit()
	{
		toggle = collector.gameObject.GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(ChangeMoneyDB);
	}

	/// <summary>
	/// 设置显示宠物内容
	/// </summary>
	/// <param name="price"></param>
	/// <param name="index"></param>
	public void SetPet(int price, int index)
	{
		m_Com_PetHead.collector.gameObject.SetActive(true);
		m_Com_PlayerHead.collector.gameObject.SetActive(false);
		// index selects from PlayerDataHolder.petDatas, not from a list looked up by uid.
		PetData petData = PlayerDataHolder.petDatas[index];
		m_Txt_Name.text = petData.data.Name;
		// The price is always shown in gold against the main player's uid, whichever target the
		// row is for.
		m_Com_Money.SetData
		(
			PlayerDataHolder.MainPlayerUid,
			PROTO_CURRENCY.PROTO_CURRENCY_GOLD,
			price,
			true, "#77C200", "#FF7E56"
		);
		m_Img_Status.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(petData.data.Injury));
		m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(petData.data.Injury);
		m_Com_PetHead.SetData(petData.data);
	}

	/// <summary>
	/// 设置显示人物内容
	/// </summary>
	/// <param name="price"></param>
	public void SetPlayer(int price)
	{
		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_PlayerHead.collector.gameObject.SetActive(true);
		PlayerData loginPlayerData = PlayerDataHolder.playerData;
		m_Txt_Name.text = loginPlayerData.name;
		m_Com_Money.SetData
		(
			PlayerDataHolder.MainPlayerUid,
			PROTO_CURRENCY.PROTO_CURRENCY_GOLD,
			price,
			true, "#77C200", "#FF7E56"
		);
		m_Img_Status.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus( loginPlayerData.Injury));
		m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(loginPlayerData.Injury);
		// Player rows mirror pet rows step for step, but read the name and Injury from
		// PlayerDataHolder.playerData.
		m_Com_PlayerHead.SetData(loginPlayerData);
	}

	//修改按钮状态
	private void ChangeMoneyDB(bool ison)
	{
		// A selected row uses the _xz variant of the money background, and deselecting restores
		// the plain one.
		if (ison)
		{
			m_Com_Money.m_Bg.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/StoreResource/sdsl_db_xz.png");
		}
        else
		{
			m_Com_Money.m_Bg.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/StoreResource/sdsl_db.png");
		}
	}

	
    #endregion
	
	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector!=null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		
		this.collector = collector;
		UnityEngine.Object[] objects= collector.ReferenceMap;
		m_Com_PlayerHead=new Com_PlayerHead();
		m_Com_PlayerHead.InitGeneralObjects(objects[0] as ExportUI);
		m_Com_PetHead=new Com_PetHead();
		m_Com_PetHead.InitGeneralObjects(objects[1] as ExportUI);
		m_Txt_Name=objects[2] as TMPro.TextMeshProUGUI;
		m_Txt_Healthy=objects[3] as TMPro.TextMeshProUGUI;
		m_Img_Status=objects[4] as UnityEngine.UI.Image;
		m_Com_Money=new Com_Money();
		m_Com_Money.InitGeneralObjects(objects[5] as ExportUI);
		// OnInit comes last because the toggle listener reaches into m_Com_Money's background,
		// which must already be bound.
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		this.collector=null;;
		m_Com_PlayerHead.ClearGeneralObjects();
		this.m_Com_PlayerHead=null;
		m_Com_PetHead.ClearGeneralObjects();
		this.m_Com_PetHead=null;
		this.m_Txt_Name=null;
		this.m_Txt_Healthy=null;
		this.m_Img_Status=null;
		m_Com_Money.ClearGeneralObjects();
		this.m_Com_Money=null;
	}
}
