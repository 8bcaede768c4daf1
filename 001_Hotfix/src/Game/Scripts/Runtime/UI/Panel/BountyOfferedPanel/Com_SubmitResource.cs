/*
 * Drives one row of the bounty task list. InitGeneralObjects binds the row's widgets by collector
 * position and wires the star-add button and description link once. SetData then refills the row
 * with a task on every panel refresh. The task's Type picks the config lookup, the linked
 * description and the submit action: walking to an NPC, choosing a pet or choosing a bag item. Tp
 * 3 rewards are routed by Id to the gold, exp, fame or crystal widgets, and Finished and GoAward
 * choose between submit, claim and completed states.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_SubmitResource : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/bountyofferedpanel/com_submitresource.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Name;
	public TMP_MessageText m_Txt_Describe;
	public GameObject m_Obj_Stat;
	public Image m_Img_Star1;
	public Image m_Img_Star2;
	public Image m_Img_Star3;
	public Image m_Img_Star4;
	public Image m_Img_Star5;
	public CustomButton m_Btn_Add;
	public Com_Money1 m_Com_Exp;
	public Com_Money1 m_Com_Fame;
	public Com_Money1 m_Com_Crystal;
	public Com_Money1 m_Com_Gold;
	public Image m_Img_Completed;
	public CustomButton m_Btn_Submit;
	/// <summary>
	/// Star images in order, so SetData can show the first Star of them.
	/// </summary>
	private GameObject[] m_Stars;
	private TMP_MessageText m_describe;
	private Action<int> m_AddAction;
	/// <summary>
	/// 1-based row index set by SetData; handlers read it when clicked, so handlers added once
	/// still use the current task.
	/// </summary>
	private int m_Id;
	private string m_uid;
	/// <summary>
	/// Tip text from the current task's config, shown when the description link is clicked.
	/// </summary>
	private string m_linkClickStr;

	/// <summary>
	/// Runs once per InitGeneralObjects; the add-button lambda reads m_Id and m_AddAction at click
	/// time, so it needs no rebinding when the row is reused.
	/// </summary>
	private void OnInit()
	{
		m_Stars = new GameObject[5];
		m_Stars[0] = m_Img_Star1.gameObject;
		m_Stars[1] = m_Img_Star2.gameObject;
		m_Stars[2] = m_Img_Star3.gameObject;
		m_Stars[3] = m_Img_Star4.gameObject;
		m_Stars[4] = m_Img_Star5.gameObject;
		m_Btn_Add.onClick.AddListener(() => { m_AddAction?.Invoke(m_Id); });
		m_describe = m_Txt_Describe.GetComponent<TMP_MessageText>();
		m_describe.onLinkClicked.Add(OnLinkClicked);
	}

	private void OnClear()
	{
		m_Stars = null;
		m_describe = null;
	}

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
	/// Positions 0 to 14 must match the prefab's collector order; OnInit runs last because it needs
	/// the star images, add button and description already bound.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objectArray = collector.ReferenceMap;
		m_Txt_Name = objectArray[0] as TextMeshProUGUI;
		m_Txt_Describe = objectArray[1] as TMP_MessageText;
		m_Obj_Stat = objectArray[2] as GameObject;
		m_Img_Star1 = objectArray[3] as Image;
		m_Img_Star2 = objectArray[4] as Image;
		m_Img_Star3 = objectArray[5] as Image;
		m_Img_Star4 = objectArray[6] as Image;
		m_Img_Star5 = objectArray[7] as Image;
		m_Btn_Add = objectArray[8] as CustomButton;
		m_Com_Exp = new Com_Money1();
		m_Com_Exp.InitGeneralObjects(objectArray[9] as ExportUI);
		m_Com_Fame = new Com_Money1();
		m_Com_Fame.InitGeneralObjects(objectArray[10] as ExportUI);
		m_Com_Crystal = new Com_Money1();
		m_Com_Crystal.InitGeneralObjects(objectArray[11] as ExportUI);
		m_Com_Gold = new Com_Money1();
		m_Com_Gold.InitGeneralObjects(objectArray[12] as ExportUI);
		m_Img_Completed = objectArray[13] as Image;
		m_Btn_Submit = objectArray[14] as CustomButton;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		// OnClear runs first; like the panel, this needs a prior InitGeneralObjects because the
		// Com_Money1 wrappers are dereferenced.
		OnClear();
		this.collector = null;
		m_Txt_Name = null;
		m_Txt_Describe = null;
		m_Obj_Stat = null;
		m_Img_Star1 = null;
		m_Img_Star2 = null;
		m_Img_Star3 = null;
		m_Img_Star4 = null;
		m_Img_Star5 = null;
		m_Btn_Add = null;
		m_Com_Exp.ClearGeneralObjects();
		m_Com_Exp = null;
		m_Com_Fame.ClearGeneralObjects();
		m_Com_Fame = null;
		m_Com_Crystal.ClearGeneralObjects();
		m_Com_Crystal = null;
		m_Com_Gold.ClearGeneralObjects();
		m_Com_Gold = null;
		m_Img_Completed = null;
		m_Btn_Submit = null;
	}

	private void OnLinkClicked(TMP_LinkInfo linkInfo)
	{
		// Ignores which link was hit and shows the tip stored by the last SetData.
		Manager<NotifyManager>.Instance.Tip(m_linkClickStr);
	}

	public void SetData(Proto_TrustTask templateData, int rIndex, string rKuid)
	{
		m_Id = rIndex;
		m_uid = rKuid;
		// Clears handlers left from this row's previous task, since rows are pooled and reused.
		m_Btn_Submit.onClick.RemoveAllListeners();
		switch (templateData.Type) //0讨伐 1宠物 2物品
		{
			case 0:
				// Two lookups: the task NPC entry by Npcidx, then that entry's Npcidx gives the
				// NPC's name, floor and position.
				int th = templateData.Npcidx;
				var data = Manager<cfg.ConfigManager>.Instance.GetTbTrustTaskNpcConfig().DataMap[th]; //npc名称
				var luaNpcData = Manager<cfg.ConfigManager>.Instance.GetTbLuaNpcConfig().DataMap[data.Npcidx];
				m_Txt_Name.text = "讨伐任务";
				m_Txt_Describe.text = string.Format("{0}<link=\"NPC\"><color=#32CD32>{1}({2},{3})</color></link>",
					data.Desc,
					luaNpcData.Name, luaNpcData.X, luaNpcData.Y);

				m_linkClickStr = data.TipMsg;
				m_Btn_Submit.Title.text = "前 往";
				// Paths the player to the NPC's floor and coordinates and passes the MoveTo result
				// code to both navigation displays. It then closes the bounty panel if it is open.
				m_Btn_Submit.onClick.AddListener(() =>
				{
					MapPoint point = new MapPoint((ushort) luaNpcData.Floor, (ushort) luaNpcData.X,
						(ushort) luaNpcData.Y);
					int errorCode = Manager<PlayerManager>.Instance.playerEntity.MoveTo(point);
					Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(errorCode);
					Manager<PlayerManager>.Instance.ShowMapNavgate(errorCode);

					BountyOfferedPanel m_panel = UIManager.GetUIPanel<BountyOfferedPanel>();
					if (m_panel.eUIState == EUIState.Open)
						m_panel.Close();
				});
				break;
			case 1:
				int pIndex = templateData.Petidx;
				var petdata = Manager<cfg.ConfigManager>.Instance.GetTbTrustRandPetConfig().DataMap[pIndex]; //宠物名称
				m_Txt_Name.text = "征缴宠物";
				m_Txt_Describe.text = "请于今日上交一只任意等级的宠物" + "<link=\"PET\"><color=#32CD32>" + petdata.CommitName + "</color></link>";
				m_linkClickStr = petdata.TipMsg;
				m_Btn_Submit.Title.text = "提 交";
				m_Btn_Submit.onClick.AddListener(() =>
				{
					// The picked pet's index comes back through OnSelectPetCallback.
					UIManager.GetUIPanel<PetSelectPanel>().Open(PlayerDataHolder.SelectPlayerUid,
						OnSelectPetCallback, EPetSelectType.NORMAL);
				});
				break;
			case 2:
				int iIndex = templateData.Itemidx;
				var itemdata = Manager<cfg.ConfigManager>.Instance.GetTbTrustRandItemConfig().DataMap[iIndex];
				m_Txt_Name.text = "征缴道具";
				// The wording depends on whether the first commit item's Count is above 1.
				if (itemdata.CommitItem[0].Count > 1)
				{
					m_Txt_Describe.text = "请于今日上交一组" + "<link=\"ITEM\"><color=#32CD32>" + itemdata.CommitName + "</color></link>";
				}
				else
				{
					m_Txt_Describe.text = "请于今日上交一件" + "<link=\"ITEM\"><color=#32CD32>" + itemdata.CommitName + "</color></link>";
				}

				m_linkClickStr = itemdata.TipMsg;
				m_Btn_Submit.Title.text = "提 交";
				m_Btn_Submit.onClick.AddListener(() =>
				{
					ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
					// Opens the picker only if it isn't open already; the first callback sends the
					// picked bag index, the second decides which slots can be picked.
					if (panel.eUIState != EUIState.Open)
						panel.Open(PlayerDataHolder.SelectPlayerUid, "提 交", (selectindex) =>
						{
							Proto_CS_Trust m_info = new Proto_CS_Trust();
							m_info.Type = "提交任务";
							m_info.RefreshTaskIdx = m_Id;
							m_info.BagIndexs.AddRange(new List<int> {selectindex});
							m_info.KUid = m_uid;
							Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(m_info);
						}, (index) =>
						{
							// A slot qualifies only if it holds an item whose Id equals the first
							// commit item's Id; empty slots are rejected.
							ItemData data = PlayerDataHolder.GetItemDatasFromUid(m_uid)[index];
							if (data.data != null)
							{
								if (data.data.Id == itemdata.CommitItem[0].Id)
									return true;
								else
									return false;
							}
							else
								return false;
						});
				});
				break;
		}

		// Shows the first Star stars: Star 3 keeps indices 0 to 2 and hides 3 and 4; Star 0 hides
		// all, Star above 5 shows all.
		for (int i = 0; i < m_Stars.Length; i++)
		{
			if (i > templateData.Star - 1)
				m_Stars[i].SetActive(false);
			else
				m_Stars[i].SetActive(true);
		}

		// Only Tp 3 awards with Id 0, 9, 5 or 10 are drawn; child is declared per iteration, so
		// each tip lambda keeps its own award.
		for (int i = 0; i < templateData.Awards.Count; i++)
		{
			var child = templateData.Awards[i];
			if (child.Tp == 3 && child.Id == 0)
			{
				m_Com_Gold.SetData((PROTO_CURRENCY) child.Id, child.Count);
				m_Com_Gold.SetOnClickCallback((Proto_MessageBox obj, int index) =>
				{
					Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得魔币{0}", child.Count));
				});
			}

			if (child.Tp == 3 && child.Id == 9)
			{
				// Count is divided by 100 and shown as a percent: Count 250 becomes "2.5%".
				string infos = string.Format("{0}%", child.Count / 100.0f);
				m_Com_Exp.SetData((PROTO_CURRENCY) child.Id, infos);
				m_Com_Exp.SetOnClickCallback((Proto_MessageBox obj, int index) =>
				{
					Manager<NotifyManager>.Instance.Tip("完成本任务可获得当前人物经验的" + infos);
				});
			}

			if (child.Tp == 3 && child.Id == 5)
			{
				// Fame and crystal share one spot: showing one hides the other, so if both are
				// listed, the later award wins.
				m_Com_Crystal.collector.gameObject.SetActive(false);
				m_Com_Fame.collector.gameObject.SetActive(true);
				m_Com_Fame.SetData((PROTO_CURRENCY) child.Id, child.Count);
				m_Com_Fame.SetOnClickCallback((Proto_MessageBox obj, int index) =>
				{
					Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得声望{0}", child.Count));
				});
			}

			if (child.Tp == 3 && child.Id == 10)
			{
				m_Com_Crystal.collector.gameObject.SetActive(true);
				m_Com_Fame.collector.gameObject.SetActive(false);
				m_Com_Crystal.SetData((PROTO_CURRENCY) child.Id, child.Count);
				m_Com_Crystal.SetOnClickCallback((Proto_MessageBox obj, int index) =>
				{
					Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得水晶经验{0}", child.Count));
				});
			}
		}

		// An unfinished task shows the submit and add-star buttons and hides the completed mark.
		if (templateData.Finished == 0) //没完成
		{
			m_Btn_Submit.enabled = true;
			m_Btn_Submit.gameObject.SetActive(true);
			m_Btn_Add.gameObject.SetActive(true);
			m_Img_Completed.gameObject.SetActive(false);
		}
		else
		{
			// A finished task loses the add-star button; GoAward true shows only the completed
			// mark, false turns submit into a claim button.
			m_Btn_Add.gameObject.SetActive(false);
			if (templateData.GoAward) //完成后的处理
			{
				m_Btn_Submit.gameObject.SetActive(false);
				m_Img_Completed.gameObject.SetActive(true);
			}
			else
			{
				m_Btn_Submit.gameObject.SetActive(true);
				m_Img_Completed.gameObject.SetActive(false);
				m_Btn_Submit.enabled = true;
				m_Btn_Submit.Title.text = "领取奖励";
				// Replaces the type-specific handler set above with the claim request.
				m_Btn_Submit.onClick.RemoveAllListeners();
				m_Btn_Submit.onClick.AddListener(OnClickSubmit);
			}
		}
	}

	private void OnClickSubmit()
	{
		Proto_CS_Trust m_info = new Proto_CS_Trust();
		m_info.Type = "任务奖励";
		m_info.RefreshTaskIdx = m_Id;
		m_info.KUid = m_uid;
		Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(m_info);
	}

	/// <summary>
	/// 外部添砖
	/// </summary>
	/// <param name="rAction"></param>
	public void SetAddCallBack(Action<int> rAction)
	{
		// The panel sets this again on every refresh; the add button invokes it with m_Id.
		m_AddAction = rAction;
	}

	private void OnSelectPetCallback(int rIndex)
	{
		Proto_CS_Trust m_info = new Proto_CS_Trust();
		m_info.Type = "提交任务";
		m_info.RefreshTaskIdx = m_Id;
		m_info.PetIdx = rIndex;
		// KUid comes from PlayerDataHolder.SelectPlayerUid here, not from the m_uid given to
		// SetData.
		m_info.KUid = PlayerDataHolder.SelectPlayerUid;
		Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(m_info);
	}
}
