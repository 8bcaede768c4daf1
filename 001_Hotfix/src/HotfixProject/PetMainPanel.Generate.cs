/*
 * Pet main panel widget bindings. Each class takes its fields from a ReferenceCollector's
 * ReferenceMap by index, and ClearGeneralObjects releases them again. Com_Attr holds one value
 * text. Com_BondAttr1 lists one bond level's attribute bonuses by cloning its Com_Attr template
 * into a reusable pool. Com_AttrFLWW draws four element shares as pie segments placed end to end
 * around a circle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using DG.Tweening;
using Elravex;
using UnityEngine.UI;
using TMPro;
using DG.Tweening.Core;


/// <summary>
/// 通用属性组件, 1个属性
/// </summary>
public class Com_Attr : IUIGeneral {
	public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_attr.prefab";
 	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_AttrNum1;
	public string GetResPath() {
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj) {
		var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
			InitGeneralObjects(referenceCollector);
	}
	public void InitGeneralObjects(ReferenceCollector collector) {
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Txt_AttrNum1 = objs[0] as TextMeshProUGUI;
	}
	public void ClearGeneralObjects() {
		collector = null;
		m_Txt_AttrNum1 = null;
	}
}

/// <summary>
/// 羁绊属性1
/// </summary>
public class Com_BondAttr1 : IUIGeneral {
	public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_bondattr1.prefab";
 	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Lv;
	public TextMeshProUGUI m_Txt_State;
	public RectTransform m_Tran_AttrRoot;
	public Com_Attr m_Com_Attr;
	
	
	/// <summary>
	/// A pool of Com_Attr clones made from m_Com_Attr. It only grows, and entries that are not
	/// needed are hidden rather than removed.
	/// </summary>
	private List<Com_Attr> list;
	/// <summary>
	/// Attribute keys whose values are shown with a percent sign.
	/// </summary>
	private string[] spacialAttr;

	/// <summary>
	/// Called at the end of InitGeneralObjects. SetData and SetBaseData use list and spacialAttr,
	/// so initialization must come first.
	/// </summary>
	private void OnInit()
	{
		list = new List<Com_Attr>();
		spacialAttr = new []{ "rdmginc", "rdmgdec", "rpdmginc", "rpmgdec", "rexpinc", "rcouter", "raPoison", "raSleep", "raStone",
			"raDrunk", "raConfusion", "raAmnesia", "raCritDmgInc", "rCritDmgInc", "rMaxHp", "rMaxMp", "rAttackPower", "rDefencePower", "rAgility", "rMagicPower", "rRecovery" };
	}

	/// <summary>
	/// Clears each pooled clone's references and then drops the pool. The template is cleared
	/// separately in ClearGeneralObjects.
	/// </summary>
	private void OnClear()
	{
		foreach (var comAttr in list)
		{
			comAttr.ClearGeneralObjects();
		}
		list.Clear();
		list = null;
		spacialAttr = null;
	}

	public string GetResPath() {
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj) {
		var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
			InitGeneralObjects(referenceCollector);
	}
	public void InitGeneralObjects(ReferenceCollector collector) {
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Txt_Lv = objs[0] as TextMeshProUGUI;
		m_Txt_State = objs[1] as TextMeshProUGUI;
		m_Tran_AttrRoot = objs[2] as RectTransform;
		m_Com_Attr = new global::Com_Attr();
		m_Com_Attr.InitGeneralObjects(objs[3] as ExportUI);
		OnInit();
	}
	public void ClearGeneralObjects() {
		OnClear();
		
		collector = null;
		m_Txt_Lv = null;
		m_Txt_State = null;
		m_Tran_AttrRoot = null;
		m_Com_Attr.ClearGeneralObjects();
		m_Com_Attr = null;
	}

	/// <summary>
	/// Hides all pooled rows, then fills one row per entry of data.Attr, reusing rows in order and
	/// cloning new ones under m_Tran_AttrRoot when the pool runs short. With 3 entries and 5 pooled
	/// rows, rows 0 to 2 are shown and rows 3 and 4 stay hidden. With 3 entries and 1 pooled row,
	/// two clones are made.
	/// </summary>
	public void SetData(PetBondSubData data, bool isActivate)
	{
		m_Txt_Lv.text = $"{data.Level}级加成";
		m_Txt_State.text = isActivate ? "已激活" : "未激活";
		foreach (var attr in list)
		{
			attr.collector.gameObject.SetActive(false);
		}
		var index = 0;
		foreach (var kv in data.Attr)
		{
			Com_Attr comAttr;
			if (list.Count > index)
			{
				comAttr = list[index];
			}
			else
			{
				comAttr = new Com_Attr();
				// The template's own GameObject is copied. The template itself is never added to
				// list.
				GameObject go = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Tran_AttrRoot);
				comAttr.InitGeneralObjects(go);
				list.Add(comAttr);
			}
			
			comAttr.collector.gameObject.SetActive(true);
			// The attribute name goes on the TextMeshProUGUI attached to the row's collector
			// object, and the value goes on m_Txt_AttrNum1.
			comAttr.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(kv.Key);
			// A key in spacialAttr with value 5 shows "+5%"; any other key shows "+5".
			if (spacialAttr.Contains(kv.Key))
			{
				comAttr.m_Txt_AttrNum1.text = $"+{kv.Value}%";
			}
			else
			{
				comAttr.m_Txt_AttrNum1.text = $"+{kv.Value}";
			}
			index++;
		}
	}
	
	/// <summary>
	/// Fills the rows the same way as SetData, but the state line shows a requirement instead of an
	/// activated flag. NeedPoint 0 selects the full-level label, and NeedPoint 3 yields "-3档以上"
	/// inside the sentence.
	/// </summary>
	public void SetBaseData(PetBondSubData data)
	{
		m_Txt_Lv.text = $"{data.Level}级加成";
		string needPoint = data.NeedPoint == 0 ? "满档" : $"-{data.NeedPoint}档以上";
		m_Txt_State.text = $"羁绊宠物达到{needPoint}";
		foreach (var attr in list)
		{
			attr.collector.gameObject.SetActive(false);
		}
		var index = 0;
		foreach (var kv in data.Attr)
		{
			Com_Attr comAttr;
			if (list.Count > index)
			{
				comAttr = list[index];
			}
			else
			{
				comAttr = new Com_Attr();
				GameObject go = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Tran_AttrRoot);
				comAttr.InitGeneralObjects(go);
				list.Add(comAttr);
			}
			
			comAttr.collector.gameObject.SetActive(true);
			comAttr.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(kv.Key);
			if (spacialAttr.Contains(kv.Key))
			{
				comAttr.m_Txt_AttrNum1.text = $"+{kv.Value}%";
			}
			else
			{
				comAttr.m_Txt_AttrNum1.text = $"+{kv.Value}";
			}
			index++;
		}
	}
}

public class Com_AttrFLWW : IUIGeneral {
	public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_attrflww.prefab";
 	public ReferenceCollector collector;
	public Image m_Img_PetFire;
	public Image m_Img_PetLand;
	public Image m_Img_PetWater;
	public Image m_Img_PetWind;
	public GameObject m_Obj_Fire;
	public GameObject m_Obj_Land;
	public GameObject m_Obj_Water;
	public GameObject m_Obj_Wind;
	
	private void OnInit(){
	}

	private void OnClear(){
	}

	public string GetResPath() {
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj) {
		var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
			InitGeneralObjects(referenceCollector);
	}
	public void InitGeneralObjects(ReferenceCollector collector) {
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Img_PetFire = objs[0] as Image;
		m_Img_PetLand = objs[1] as Image;
		m_Img_PetWater = objs[2] as Image;
		m_Img_PetWind = objs[3] as Image;
		m_Obj_Fire = objs[4] as GameObject;
		m_Obj_Land = objs[5] as GameObject;
		m_Obj_Water = objs[6] as GameObject;
		m_Obj_Wind = objs[7] as GameObject;
		OnInit();
	}
	public void ClearGeneralObjects() {
		OnClear();
		
		collector = null;
		m_Img_PetFire = null;
		m_Img_PetLand = null;
		m_Img_PetWater = null;
		m_Img_PetWind = null;
		m_Obj_Fire = null;
		m_Obj_Land = null;
		m_Obj_Water = null;
		m_Obj_Wind = null;
	}
	
	
	// 设置某个宠物信息
	public void SetPetAttr(int fire, int land, int water, int wind)
	{
		// All fills are reset first so that an element now at zero draws nothing. Values are
		// percentages of the circle.
		m_Img_PetFire.fillAmount = 0;
		m_Img_PetLand.fillAmount = 0;
		m_Img_PetWater.fillAmount = 0;
		m_Img_PetWind.fillAmount = 0;
		float initFillRotationZ = 0;
		if (fire > 0)
		{
			m_Img_PetFire.fillAmount = fire / 100f;
			initFillRotationZ += (m_Img_PetFire.fillAmount * 360);
		}

		if (land > 0)
		{
			m_Img_PetLand.fillAmount = land / 100f;
			// Each segment is rotated back by the degrees already used by the segments before it.
			// For fire 30, land 20 and water 50, the fills are 0.3, 0.2 and 0.5, with land rotated
			// -108 and water -180. The segments cover the whole circle only when the four values
			// sum to 100.
			m_Img_PetLand.transform.localRotation = Quaternion.Euler(0, 0, -initFillRotationZ);
			initFillRotationZ += (m_Img_PetLand.fillAmount * 360);
		}

		if (water > 0)
		{
			m_Img_PetWater.fillAmount = water / 100f;
			m_Img_PetWater.transform.localRotation = Quaternion.Euler(0, 0, -initFillRotationZ);
			initFillRotationZ += (m_Img_PetWater.fillAmount * 360);
		}

		if (wind > 0)
		{
			m_Img_PetWind.fillAmount = wind / 100f;
			m_Img_PetWind.transform.localRotation = Quaternion.Euler(0, 0, -initFillRotationZ);
		}

		// A segment whose value is zero keeps its previous rotation, but its object is hidden
		// here.
		m_Obj_Fire.SetActive(fire > 0);
		m_Obj_Land.SetActive(land > 0);
		m_Obj_Water.SetActive(water > 0);
		m_Obj_Wind.SetActive(wind > 0);
	}
}
