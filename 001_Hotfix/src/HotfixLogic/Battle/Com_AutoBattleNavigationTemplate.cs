/*
 * Fills one monster card in the auto-battle panel from an AutoBattleNavigation entry and a
 * position in its MonsterID list, looking up the enemy's config through PetManager. The card owns
 * a UICharacterEntity, built over its pet animator when it is bound and destroyed when it is
 * cleared. So InitGeneralObjects must come before SetData, and ClearGeneralObjects must run before
 * the card is dropped.
 */
using cfg.Battle;
using cfg.Pet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_AutoBattleNavigationTemplate : IUIGeneral
{
    #region Template Method

    /// <summary>
    /// Needs m_Com_PetAnimator to be bound already, so it runs at the end of InitGeneralObjects.
    /// </summary>
    private void OnInit()
    {
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
    }

    /// <summary>
    /// Destroys the character entity before ClearGeneralObjects clears the animator wrapper it was
    /// built on.
    /// </summary>
    private void OnClear()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Slots 0 to 10 must match the prefab collector's order; slot 9 is an ExportUI for the nested
    /// pet animator.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiElementsMap = collector.ReferenceMap;
        this.m_Txt_Name = uiElementsMap[0] as TextMeshProUGUI;
        this.m_Img_AttributeFire = uiElementsMap[1] as Image;
        this.m_Txt_Fire = uiElementsMap[2] as TextMeshProUGUI;
        this.m_Img_AttributeWind = uiElementsMap[3] as Image;
        this.m_Txt_Wind = uiElementsMap[4] as TextMeshProUGUI;
        this.m_Img_AttributeEarth = uiElementsMap[5] as Image;
        this.m_Txt_Earth = uiElementsMap[6] as TextMeshProUGUI;
        this.m_Img_AttributeWater = uiElementsMap[7] as Image;
        this.m_Txt_Water = uiElementsMap[8] as TextMeshProUGUI;
        this.m_Com_PetAnimator = new Com_PetAnimator();
        this.m_Com_PetAnimator.InitGeneralObjects(uiElementsMap[9] as ExportUI);
        this.m_Txt_Level = uiElementsMap[10] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        this.m_Txt_Name = null;
        this.m_Img_AttributeFire = null;
        this.m_Txt_Fire = null;
        this.m_Img_AttributeWind = null;
        this.m_Txt_Wind = null;
        this.m_Img_AttributeEarth = null;
        this.m_Txt_Earth = null;
        this.m_Img_AttributeWater = null;
        this.m_Txt_Water = null;
        this.m_Com_PetAnimator.ClearGeneralObjects();
        this.m_Com_PetAnimator = null;
        this.m_Txt_Level = null;
    }
    #endregion
	public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_autobattlenavigationtemplate.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Name;
	public Image m_Img_AttributeFire;
	public TextMeshProUGUI m_Txt_Fire;
	public Image m_Img_AttributeWind;
	public TextMeshProUGUI m_Txt_Wind;
	public Image m_Img_AttributeEarth;
	public TextMeshProUGUI m_Txt_Earth;
	public Image m_Img_AttributeWater;
	public TextMeshProUGUI m_Txt_Water;
	public Com_PetAnimator m_Com_PetAnimator;
	public TextMeshProUGUI m_Txt_Level;
	private UICharacterEntity mCharacterEntity;
	//初始化数据
	public void SetData(int index, AutoBattleNavigation data)
	{
		// index is read at the same position in MonsterID and MonsterLevel, so both lists must
		// line up entry for entry.
		EnemyCommBaseConfig enemyCommBaseConfig = Manager<PetManager>.Instance.EnemyData[data.MonsterID[index]];
		this.m_Txt_Name.text = enemyCommBaseConfig.ETNAME;
		// Each element icon is shown only for a value above zero, and its text is that value
		// divided by ten, so 30 shows 3; the text is set even while its icon is hidden.
		this.m_Img_AttributeFire.gameObject.SetActive(enemyCommBaseConfig.ETFIREAT > 0);
		this.m_Txt_Fire.text = $"{enemyCommBaseConfig.ETFIREAT / 10}";
		this.m_Img_AttributeEarth.gameObject.SetActive(enemyCommBaseConfig.ETEARTHAT > 0);
		this.m_Txt_Earth.text = $"{enemyCommBaseConfig.ETEARTHAT / 10}";
		this.m_Img_AttributeWind.gameObject.SetActive(enemyCommBaseConfig.ETWINDAT > 0);
		this.m_Txt_Wind.text = $"{enemyCommBaseConfig.ETWINDAT / 10}";
		this.m_Img_AttributeWater.gameObject.SetActive(enemyCommBaseConfig.ETWATERAT > 0);
		this.m_Txt_Water.text = $"{enemyCommBaseConfig.ETWATERAT / 10}";
		// Passes the enemy's ETIMGNUMBER to the entity created in OnInit, along with false and -1.
		this.mCharacterEntity.SetData(enemyCommBaseConfig.ETIMGNUMBER, false, -1);
		// Shows the level range as x-y: a range of (5, 8) gives "5-8级".
		this.m_Txt_Level.text = $"{data.MonsterLevel[index].x}-{data.MonsterLevel[index].y}级";
	}
}
