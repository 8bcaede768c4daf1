/*
 * Binds a character-card prefab's referenced objects into typed fields and repackages them as a
 * UICharacterUINodes bundle. InitGeneralObjects reads the ReferenceCollector's ReferenceMap by
 * fixed index and builds a nested Com_UICharacterDisplay from the first entry. ToCharacterDisplyer
 * then copies the bound fields into the bundle, so it must run after initialization and before
 * ClearGeneralObjects nulls them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;
public class Com_Character: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/old/com_character.prefab";

	public  ReferenceCollector collector;
	public  Com_UICharacterDisplay m_Com_UICharacterDisplay;
	public RectTransform m_Tran_HudRoot;
	public RectTransform m_Tran_NameBack;
	public  TMPro.TextMeshProUGUI m_Txt_NameLabel;
	public  UnityEngine.UI.Image m_Img_Badge;
	public  UnityEngine.UI.Image m_Img_Title;
	public  TMPro.TextMeshProUGUI m_Txt_TitleText;
	
	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject collectorObj)
	{
		// A GameObject without a ReferenceCollector is ignored, and every field stays unbound.
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector!=null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		
		this.collector = collector;
		// Indices follow the order of entries in the collector's ReferenceMap, so reordering the
		// prefab's entries binds the wrong objects, or null through the as casts.
		UnityEngine.Object[] objects= collector.ReferenceMap;
		m_Com_UICharacterDisplay=new Com_UICharacterDisplay();
		m_Com_UICharacterDisplay.InitGeneralObjects(objects[0] as ExportUI);
		m_Tran_HudRoot=objects[1] as RectTransform;
		m_Tran_NameBack=objects[2] as RectTransform;
		m_Txt_NameLabel=objects[3] as TMPro.TextMeshProUGUI;
		m_Img_Badge=objects[4] as UnityEngine.UI.Image;
		m_Img_Title=objects[5] as UnityEngine.UI.Image;
		m_Txt_TitleText=objects[6] as TMPro.TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		this.collector=null;;
		// The nested display is cleared before its reference is dropped, so it also releases its
		// own collector and image.
		m_Com_UICharacterDisplay.ClearGeneralObjects();
		this.m_Com_UICharacterDisplay=null;
		this.m_Tran_HudRoot=null;
		this.m_Txt_NameLabel=null;
		this.m_Img_Badge=null;
		this.m_Img_Title=null;
		this.m_Txt_TitleText=null;
		this.m_Tran_NameBack=null;
	}

	public UICharacterUINodes ToCharacterDisplyer()
    {
		

		// titlePos is taken from the title image's own transform rather than from a separate
		// entry, so the title background and title position share one node.
		var u = new UICharacterUINodes()
		{
			uiCharacterDisplay = m_Com_UICharacterDisplay,
			hudRoot=m_Tran_HudRoot,
			txtCharacterName=m_Txt_NameLabel,
			imgTitleBg=m_Img_Title,
			txtTitleName=m_Txt_TitleText,
			imgBadge=m_Img_Badge,
			namePos=m_Tran_NameBack,
            titlePos= m_Img_Title.transform,
		};
		return u;

    }
}
