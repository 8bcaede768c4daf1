/*
 * Builds and drives the in-game settings window. It binds 86 prebuilt UI references by position,
 * then OnShow wires each control to a setting kept in PlayerPrefs, in GameConfig.systemConfig's
 * INI file, in manager singletons or on the server. Per-character switches live as bits of the
 * PROTO_CHAR_FS value held in playerfs. That value is reloaded whenever the multi-character
 * selector reports a new uid, and it is sent back through RoleManager.SendConfig after each edit.
 * The static m_Uid links instance handlers to the static setSystem and initSystem, which apply
 * flag bits to local config only for the main player. Server replies come in through OnEvent, and
 * Update captures keystrokes for the hotkey fields.
 */
using DG.Tweening;
using Google.Protobuf;
using Elravex;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SystemSettingPanel : UIPanel, IUIGeneral
{
	public new const string RESPATH = "assets/res/prefabs/ui/panels/systemsettingpanel.prefab";

	public ReferenceCollector collector;

	public CustomButton m_Btn_Close;

	public TextMeshProUGUI m_Txt_Title;

	public GameObject m_Obj_TabList;

	public CustomToggle m_Tog_Tab_1;

	public CustomToggle m_Tog_Tab_2;

	public CustomToggle m_Tog_Tab_3;

	public CustomToggle m_Tog_Tab_4;

	public CustomToggle m_Tog_Tab_5;

	public Com_Mulit m_Com_Mulit;

	public GameObject m_Obj_Default;

	public GameObject m_Obj_System;

	public CustomToggle m_UTog_Game;

	public CustomToggle m_UTog_Image;

	public CustomToggle m_UTog_Voice;

	public CustomToggle m_UTog_Battle;

	public CustomToggle m_UTog_HotKey;

	public GameObject m_Obj_Game;

	public Com_Setting m_Com_Party;

	public Com_Setting m_Com_Trade;

	public Com_Setting m_Com_Duel;

	public Com_Setting m_Com_Friend;

	public Com_Setting m_Com_OnKeyStall;

	public Com_Setting m_Com_StallHaveSee;

	public Com_Setting m_Com_ShieldStall;

	public Com_Setting m_Com_Joystick;

	public Com_Setting m_Com_FastEquip;

	public Com_Setting m_Com_SysChannel;

	public Com_Setting m_Com_WorldChannel;

	public Com_Setting m_Com_FamilyChannel;

	public Com_Setting m_Com_PresentChannel;

	public Com_Setting m_Com_TeamChannel;

	public GameObject m_Obj_Image;

	public Com_Setting m_Com_VSync;

	public Com_Setting m_Com_Eeffect;

	public GameObject m_Obj_Resolution;

	public TMP_CustomDropdown m_Drd_Resolution;

	public GameObject m_Obj_SpecialLeft;

	public Slider m_USld_SpecialLeft;

	public TextMeshProUGUI m_Txt_ScreenLeft;

	public GameObject m_Obj_SpecialRight;

	public Slider m_USld_SpecialRight;

	public TextMeshProUGUI m_Txt_ScreenRight;

	public Toggle m_UTog_CameraLow;

	public Toggle m_UTog_CameraMiddle;

	public Toggle m_UTog_CameraHigh;

	public Toggle m_UTog_BattleCameraLow;

	public Toggle m_UTog_BattleCameraMiddle;

	public Toggle m_UTog_BattleCameraHigh;

	public Toggle m_UTog_Normal;

	public Toggle m_UTog_FullTeam;

	public Toggle m_UTog_All;

	public Toggle m_UTog_PCModel;

	public Toggle m_UTog_PhoneModel;

	public GameObject m_Obj_Voice;

	public Slider m_USld_music;

	public Slider m_USld_Sound;

	public GameObject m_Obj_Battle;

	public Com_Setting m_Com_BattleLock;

	public Com_Setting m_Com_BattleInjury;

	public Com_Setting m_Com_HpMpSwitch;

	public Slider m_USld_HpPersent;

	public TextMeshProUGUI m_Txt_HpPersent;

	public Slider m_USld_MpPersent;

	public TextMeshProUGUI m_Txt_MpPersent;

	public Toggle m_UTog_Random;

	public Toggle m_UTog_Togther;

	public Com_Setting m_Com_CaptePet;

	public Com_Setting m_Com_NoBattleCard;

	public GameObject m_Obj_HotKey;

	public TMP_InputField m_ITxt_Bag;

	public TMP_InputField m_ITxt_Pet;

	public TMP_InputField m_ITxt_Character;

	public TMP_InputField m_ITxt_Collection;

	public TMP_InputField m_ITxt_Make;

	public TMP_InputField m_ITxt_Map;

	public TMP_InputField m_ITxt_Boss;

	public Com_PlayerHead m_Com_PlayerHead;

	public TextMeshProUGUI m_Txt_PlayerName;

	public CustomButton m_Btn_PlayerId;

	public TextMeshProUGUI m_Txt_PlayerID;

	public TextMeshProUGUI m_Txt_Server;

	public CustomButton m_Btn_LogOut;

	public CustomButton m_Btn_RepareBattle;

	public CustomButton m_Btn_LockScreeen;

	public CustomButton m_Btn_Notice;

	public Com_Currency m_Currency;

	private CustomToggle[] m_PageTog;

	private CustomToggle[] m_SettingType;

	private GameObject[] m_SettingObj;

	/// <summary>
	/// Channel switches, paired by index with Com_ChannelSetup.channel; InitChannelSetting fills
	/// and wires them.
	/// </summary>
	private Com_Setting[] m_ChannelBtns;

	/// <summary>
	/// Per-character switches in the same order as fs, so switch m always edits bit fs[m].
	/// </summary>
	private Com_Setting[] switchBtns;

	private TMP_InputField[] m_HotKeys;

	private Toggle[] m_HidePlayer;

	/// <summary>
	/// Index 0 is the together toggle and index 1 the random toggle; OnChangeUid selects one of
	/// them from the BATTLERANDOM bit.
	/// </summary>
	private List<Toggle> m_BattleToggle;

	private List<Toggle> m_CameraSizeToggle;

	private List<Toggle> m_BattleCameraToggle;

	private List<string> m_HotkeyName;

	/// <summary>
	/// -1 means no hotkey field is selected; Update returns at once in that state, and every
	/// capture attempt resets the field to -1.
	/// </summary>
	private int m_SelectHotkey = -1;

	/// <summary>
	/// When true, the next OnSwitchChange call only clears it and sends nothing.
	/// </summary>
	private bool changeFlag;

	/// <summary>
	/// Static, so the static setSystem can compare the panel's character with the main player; Open
	/// and OnChangeUid write it.
	/// </summary>
	private static string m_Uid;

	/// <summary>
	/// Holds the last state chosen on the HP/MP pool switch; OnDestroy resets it to false.
	/// </summary>
	private bool m_HpMpSwitch;

	/// <summary>
	/// Last HP/MP reply for m_Uid received while the battle page was active; while it is null,
	/// SendHpMpSetting has no baseline and sends nothing.
	/// </summary>
	private Proto_SC_HpFp m_HpMpInfo;

	/// <summary>
	/// Child panels are created lazily, on first use of their tab or event, and stay null until
	/// then.
	/// </summary>
	private Com_Cdkey m_CdKeyPanel;

	private Com_SecurityCode m_SecurityCodePanel;

	/// <summary>
	/// Flag bit for each switch: entry i pairs with switchBtns[i] and with case i of setSystem, so
	/// reordering one list means reordering the others.
	/// </summary>
	private static PROTO_CHAR_FS[] fs = new PROTO_CHAR_FS[11]
	{
		PROTO_CHAR_FS.PROTO_CHAR_FS_PARTY,
		PROTO_CHAR_FS.PROTO_CHAR_FS_DUEL,
		PROTO_CHAR_FS.PROTO_CHAR_FS_TRADECARD,
		PROTO_CHAR_FS.PROTO_CHAR_FS_TRADEITEM,
		PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLE_INJURY,
		PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDSTREET,
		PROTO_CHAR_FS.PROTO_CHAR_FS_LOOKEDSTREET,
		PROTO_CHAR_FS.PROTO_CHAR_FS_EFFECT,
		PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLE_CARD,
		PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLELOCK,
		PROTO_CHAR_FS.PROTO_CHAR_FS_STALL_ONE
	};

	/// <summary>
	/// Working copy of the selected character's flag word, loaded from PlayerData.etcFlag in
	/// OnChangeUid and edited locally before each SendConfig.
	/// </summary>
	private PROTO_CHAR_FS playerfs;

	/// <summary>
	/// One shared message object is reused for every publish; each publisher overwrites sender and
	/// body first.
	/// </summary>
	private static SettingChangeMessage m_SettingChangeMsg = new SettingChangeMessage();

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Does nothing when the object has no ReferenceCollector, which leaves every field unset.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
		if (component != null)
		{
			InitGeneralObjects(component);
		}
	}

	/// <summary>
	/// Each slot of ReferenceMap maps to one field by fixed position, so the prefab's collector
	/// order must match indices 0 to 85; an entry of the wrong type becomes null through the as
	/// cast. Composite entries get a new wrapper initialized from their ExportUI.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		m_Btn_Close = referenceMap[0] as CustomButton;
		m_Txt_Title = referenceMap[1] as TextMeshProUGUI;
		m_Obj_TabList = referenceMap[2] as GameObject;
		m_Tog_Tab_1 = referenceMap[3] as CustomToggle;
		m_Tog_Tab_2 = referenceMap[4] as CustomToggle;
		m_Tog_Tab_3 = referenceMap[5] as CustomToggle;
		m_Tog_Tab_4 = referenceMap[6] as CustomToggle;
		m_Tog_Tab_5 = referenceMap[7] as CustomToggle;
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(referenceMap[8] as ExportUI);
		m_Obj_Default = referenceMap[9] as GameObject;
		m_Obj_System = referenceMap[10] as GameObject;
		m_UTog_Game = referenceMap[11] as CustomToggle;
		m_UTog_Image = referenceMap[12] as CustomToggle;
		m_UTog_Voice = referenceMap[13] as CustomToggle;
		m_UTog_Battle = referenceMap[14] as CustomToggle;
		m_UTog_HotKey = referenceMap[15] as CustomToggle;
		m_Obj_Game = referenceMap[16] as GameObject;
		m_Com_Party = new Com_Setting();
		m_Com_Party.InitGeneralObjects(referenceMap[17] as ExportUI);
		m_Com_Trade = new Com_Setting();
		m_Com_Trade.InitGeneralObjects(referenceMap[18] as ExportUI);
		m_Com_Duel = new Com_Setting();
		m_Com_Duel.InitGeneralObjects(referenceMap[19] as ExportUI);
		m_Com_Friend = new Com_Setting();
		m_Com_Friend.InitGeneralObjects(referenceMap[20] as ExportUI);
		m_Com_OnKeyStall = new Com_Setting();
		m_Com_OnKeyStall.InitGeneralObjects(referenceMap[21] as ExportUI);
		m_Com_StallHaveSee = new Com_Setting();
		m_Com_StallHaveSee.InitGeneralObjects(referenceMap[22] as ExportUI);
		m_Com_ShieldStall = new Com_Setting();
		m_Com_ShieldStall.InitGeneralObjects(referenceMap[23] as ExportUI);
		m_Com_Joystick = new Com_Setting();
		m_Com_Joystick.InitGeneralObjects(referenceMap[24] as ExportUI);
		m_Com_FastEquip = new Com_Setting();
		m_Com_FastEquip.InitGeneralObjects(referenceMap[25] as ExportUI);
		m_Com_SysChannel = new Com_Setting();
		m_Com_SysChannel.InitGeneralObjects(referenceMap[26] as ExportUI);
		m_Com_WorldChannel = new Com_Setting();
		m_Com_WorldChannel.InitGeneralObjects(referenceMap[27] as ExportUI);
		m_Com_FamilyChannel = new Com_Setting();
		m_Com_FamilyChannel.InitGeneralObjects(referenceMap[28] as ExportUI);
		m_Com_PresentChannel = new Com_Setting();
		m_Com_PresentChannel.InitGeneralObjects(referenceMap[29] as ExportUI);
		m_Com_TeamChannel = new Com_Setting();
		m_Com_TeamChannel.InitGeneralObjects(referenceMap[30] as ExportUI);
		m_Obj_Image = referenceMap[31] as GameObject;
		m_Com_VSync = new Com_Setting();
		m_Com_VSync.InitGeneralObjects(referenceMap[32] as ExportUI);
		m_Com_Eeffect = new Com_Setting();
		m_Com_Eeffect.InitGeneralObjects(referenceMap[33] as ExportUI);
		m_Obj_Resolution = referenceMap[34] as GameObject;
		m_Drd_Resolution = referenceMap[35] as TMP_CustomDropdown;
		m_Obj_SpecialLeft = referenceMap[36] as GameObject;
		m_USld_SpecialLeft = referenceMap[37] as Slider;
		m_Txt_ScreenLeft = referenceMap[38] as TextMeshProUGUI;
		m_Obj_SpecialRight = referenceMap[39] as GameObject;
		m_USld_SpecialRight = referenceMap[40] as Slider;
		m_Txt_ScreenRight = referenceMap[41] as TextMeshProUGUI;
		m_UTog_CameraLow = referenceMap[42] as Toggle;
		m_UTog_CameraMiddle = referenceMap[43] as Toggle;
		m_UTog_CameraHigh = referenceMap[44] as Toggle;
		m_UTog_BattleCameraLow = referenceMap[45] as Toggle;
		m_UTog_BattleCameraMiddle = referenceMap[46] as Toggle;
		m_UTog_BattleCameraHigh = referenceMap[47] as Toggle;
		m_UTog_Normal = referenceMap[48] as Toggle;
		m_UTog_FullTeam = referenceMap[49] as Toggle;
		m_UTog_All = referenceMap[50] as Toggle;
		m_UTog_PCModel = referenceMap[51] as Toggle;
		m_UTog_PhoneModel = referenceMap[52] as Toggle;
		m_Obj_Voice = referenceMap[53] as GameObject;
		m_USld_music = referenceMap[54] as Slider;
		m_USld_Sound = referenceMap[55] as Slider;
		m_Obj_Battle = referenceMap[56] as GameObject;
		m_Com_BattleLock = new Com_Setting();
		m_Com_BattleLock.InitGeneralObjects(referenceMap[57] as ExportUI);
		m_Com_BattleInjury = new Com_Setting();
		m_Com_BattleInjury.InitGeneralObjects(referenceMap[58] as ExportUI);
		m_Com_HpMpSwitch = new Com_Setting();
		m_Com_HpMpSwitch.InitGeneralObjects(referenceMap[59] as ExportUI);
		m_USld_HpPersent = referenceMap[60] as Slider;
		m_Txt_HpPersent = referenceMap[61] as TextMeshProUGUI;
		m_USld_MpPersent = referenceMap[62] as Slider;
		m_Txt_MpPersent = referenceMap[63] as TextMeshProUGUI;
		m_UTog_Random = referenceMap[64] as Toggle;
		m_UTog_Togther = referenceMap[65] as Toggle;
		m_Com_CaptePet = new Com_Setting();
		m_Com_CaptePet.InitGeneralObjects(referenceMap[66] as ExportUI);
		m_Com_NoBattleCard = new Com_Setting();
		m_Com_NoBattleCard.InitGeneralObjects(referenceMap[67] as ExportUI);
		m_Obj_HotKey = referenceMap[68] as GameObject;
		m_ITxt_Bag = referenceMap[69] as TMP_InputField;
		m_ITxt_Pet = referenceMap[70] as TMP_InputField;
		m_ITxt_Character = referenceMap[71] as TMP_InputField;
		m_ITxt_Collection = referenceMap[72] as TMP_InputField;
		m_ITxt_Make = referenceMap[73] as TMP_InputField;
		m_ITxt_Map = referenceMap[74] as TMP_InputField;
		m_ITxt_Boss = referenceMap[75] as TMP_InputField;
		m_Com_PlayerHead = new Com_PlayerHead();
		m_Com_PlayerHead.InitGeneralObjects(referenceMap[76] as ExportUI);
		m_Txt_PlayerName = referenceMap[77] as TextMeshProUGUI;
		m_Btn_PlayerId = referenceMap[78] as CustomButton;
		m_Txt_PlayerID = referenceMap[79] as TextMeshProUGUI;
		m_Txt_Server = referenceMap[80] as TextMeshProUGUI;
		m_Btn_LogOut = referenceMap[81] as CustomButton;
		m_Btn_RepareBattle = referenceMap[82] as CustomButton;
		m_Btn_LockScreeen = referenceMap[83] as CustomButton;
		m_Btn_Notice = referenceMap[84] as CustomButton;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(referenceMap[85] as ExportUI);
	}

	/// <summary>
	/// Mirrors InitGeneralObjects: each composite wrapper clears its own references before it is
	/// dropped, and then the field is nulled.
	/// </summary>
	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Close = null;
		m_Txt_Title = null;
		m_Obj_TabList = null;
		m_Tog_Tab_1 = null;
		m_Tog_Tab_2 = null;
		m_Tog_Tab_3 = null;
		m_Tog_Tab_4 = null;
		m_Tog_Tab_5 = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit = null;
		m_Obj_Default = null;
		m_Obj_System = null;
		m_UTog_Game = null;
		m_UTog_Image = null;
		m_UTog_Voice = null;
		m_UTog_Battle = null;
		m_UTog_HotKey = null;
		m_Obj_Game = null;
		m_Com_Party.ClearGeneralObjects();
		m_Com_Party = null;
		m_Com_Trade.ClearGeneralObjects();
		m_Com_Trade = null;
		m_Com_Duel.ClearGeneralObjects();
		m_Com_Duel = null;
		m_Com_Friend.ClearGeneralObjects();
		m_Com_Friend = null;
		m_Com_OnKeyStall.ClearGeneralObjects();
		m_Com_OnKeyStall = null;
		m_Com_StallHaveSee.ClearGeneralObjects();
		m_Com_StallHaveSee = null;
		m_Com_ShieldStall.ClearGeneralObjects();
		m_Com_ShieldStall = null;
		m_Com_Joystick.ClearGeneralObjects();
		m_Com_Joystick = null;
		m_Com_FastEquip.ClearGeneralObjects();
		m_Com_FastEquip = null;
		m_Com_SysChannel.ClearGeneralObjects();
		m_Com_SysChannel = null;
		m_Com_WorldChannel.ClearGeneralObjects();
		m_Com_WorldChannel = null;
		m_Com_FamilyChannel.ClearGeneralObjects();
		m_Com_FamilyChannel = null;
		m_Com_PresentChannel.ClearGeneralObjects();
		m_Com_PresentChannel = null;
		m_Com_TeamChannel.ClearGeneralObjects();
		m_Com_TeamChannel = null;
		m_Obj_Image = null;
		m_Com_VSync.ClearGeneralObjects();
		m_Com_VSync = null;
		m_Com_Eeffect.ClearGeneralObjects();
		m_Com_Eeffect = null;
		m_Obj_Resolution = null;
		m_Drd_Resolution = null;
		m_Obj_SpecialLeft = null;
		m_USld_SpecialLeft = null;
		m_Txt_ScreenLeft = null;
		m_Obj_SpecialRight = null;
		m_USld_SpecialRight = null;
		m_Txt_ScreenRight = null;
		m_UTog_CameraLow = null;
		m_UTog_CameraMiddle = null;
		m_UTog_CameraHigh = null;
		m_UTog_BattleCameraLow = null;
		m_UTog_BattleCameraMiddle = null;
		m_UTog_BattleCameraHigh = null;
		m_UTog_Normal = null;
		m_UTog_FullTeam = null;
		m_UTog_All = null;
		m_UTog_PCModel = null;
		m_UTog_PhoneModel = null;
		m_Obj_Voice = null;
		m_USld_music = null;
		m_USld_Sound = null;
		m_Obj_Battle = null;
		m_Com_BattleLock.ClearGeneralObjects();
		m_Com_BattleLock = null;
		m_Com_BattleInjury.ClearGeneralObjects();
		m_Com_BattleInjury = null;
		m_Com_HpMpSwitch.ClearGeneralObjects();
		m_Com_HpMpSwitch = null;
		m_USld_HpPersent = null;
		m_Txt_HpPersent = null;
		m_USld_MpPersent = null;
		m_Txt_MpPersent = null;
		m_UTog_Random = null;
		m_UTog_Togther = null;
		m_Com_CaptePet.ClearGeneralObjects();
		m_Com_CaptePet = null;
		m_Com_NoBattleCard.ClearGeneralObjects();
		m_Com_NoBattleCard = null;
		m_Obj_HotKey = null;
		m_ITxt_Bag = null;
		m_ITxt_Pet = null;
		m_ITxt_Character = null;
		m_ITxt_Collection = null;
		m_ITxt_Make = null;
		m_ITxt_Map = null;
		m_ITxt_Boss = null;
		m_Com_PlayerHead.ClearGeneralObjects();
		m_Com_PlayerHead = null;
		m_Txt_PlayerName = null;
		m_Btn_PlayerId = null;
		m_Txt_PlayerID = null;
		m_Txt_Server = null;
		m_Btn_LogOut = null;
		m_Btn_RepareBattle = null;
		m_Btn_LockScreeen = null;
		m_Btn_Notice = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}

	/// <summary>
	/// Places the panel on the middle UI layer and in the ALL repel group; the two repel type
	/// values are passed as they stand.
	/// </summary>
	public SystemSettingPanel()
		: base(EUILayer.Middle, (EUIRepelType)60, (EUIRepelType)62, 0)
	{
		base.customRepelGroupId = (int)EUIRepelGroup.ALL;
	}

	/// <summary>
	/// Stores the character uid before Open, so OnShow and the handlers it wires already see it.
	/// </summary>
	public void Open(string uid)
	{
		m_Uid = uid;
		Open();
	}

	/// <summary>
	/// Runs on each show in a fixed order: listeners first, then initial control values from stored
	/// settings, then selection of the first settings category.
	/// </summary>
	protected override void OnShow()
	{
		m_Txt_Title.text = "设 置";
		// Subscribed here and removed in OnDestroy; setData ignores changes for any character
		// other than m_Uid.
		PlayerDataHolder.OnFsChanged += setData;
		TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
		CustomButton button = m_Btn_Close;
		button.onClick.AddListener(Close);
		m_Btn_PlayerId.onClick.AddListener(OnClickPlayerId);
		// Only three tab toggles are driven: 0 shows the system settings, 1 shows the CD key child
		// panel and 2 requests security info.
		m_PageTog = new CustomToggle[3] { m_Tog_Tab_1, m_Tog_Tab_2, m_Tog_Tab_3 };
		for (int i = 0; i < m_PageTog.Length; i++)
		{
			// Copies the loop variable so each closure keeps its own index; the later loops use
			// the same pattern.
			int index = i;
			m_PageTog[i].onValueChanged.AddListener(delegate(bool ison)
			{
				if (ison)
				{
					OnClickPage(index);
				}
			});
		}
		// m_SettingType and m_SettingObj are parallel: toggle j shows object j in ShowPanel, and
		// index 3 is the battle page.
		m_SettingType = new CustomToggle[5] { m_UTog_Game, m_UTog_Image, m_UTog_Voice, m_UTog_Battle, m_UTog_HotKey };
		m_SettingObj = new GameObject[5] { m_Obj_Game, m_Obj_Image, m_Obj_Voice, m_Obj_Battle, m_Obj_HotKey };
		InitHotKeySet();
		for (int j = 0; j < m_SettingType.Length; j++)
		{
			int index2 = j;
			m_SettingType[j].onValueChanged.AddListener(delegate(bool ison)
			{
				if (ison)
				{
					ShowPanel(index2);
				}
			});
		}
		InitChannelSetting();
		InitHpMp();
		// Sliders store the config value unscaled, while AudioManager receives ten times it; for
		// example, slider 7 gives volume 70. Each change is written straight to the INI file.
		m_USld_Sound.value = GameConfig.systemConfig.SEVolume;
		m_USld_Sound.onValueChanged.AddListener(delegate(float value)
		{
			GameConfig.systemConfig.SEVolume = (int)value;
			AudioManager.SEVolume = (int)value * 10;
			GameConfig.systemConfig.WriteInINIFile();
		});
		m_USld_music.value = GameConfig.systemConfig.BGMVolume;
		m_USld_music.onValueChanged.AddListener(delegate(float value)
		{
			GameConfig.systemConfig.BGMVolume = (int)value;
			AudioManager.BGMVolume = (int)value * 10;
			GameConfig.systemConfig.WriteInINIFile();
		});
		// The left slider feeds the top notch offset and the right slider the bottom one; both are
		// saved as integers.
		m_USld_SpecialLeft.value = GameConfig.systemConfig.specialScreenLeft;
		m_Txt_ScreenLeft.text = GameConfig.systemConfig.specialScreenLeft.ToString();
		m_USld_SpecialLeft.onValueChanged.AddListener(delegate(float value)
		{
			int num2 = (int)value;
			m_Txt_ScreenLeft.text = num2.ToString();
			GameConfig.systemConfig.specialScreenLeft = num2;
			AppManager.SetNotchOffsetTop(value);
			GameConfig.systemConfig.WriteInINIFile();
		});
		m_USld_SpecialRight.value = GameConfig.systemConfig.specialScreenRight;
		m_Txt_ScreenRight.text = GameConfig.systemConfig.specialScreenRight.ToString();
		m_USld_SpecialRight.onValueChanged.AddListener(delegate(float value)
		{
			int num = (int)value;
			m_Txt_ScreenRight.text = num.ToString();
			GameConfig.systemConfig.specialScreenRight = num;
			AppManager.SetNotchOffsetBottom(value);
			GameConfig.systemConfig.WriteInINIFile();
		});
		// Camera toggles 0, 1 and 2 map to distances 150, 137 and 125 in SetCamera.
		m_CameraSizeToggle = new List<Toggle>();
		m_CameraSizeToggle.Add(m_UTog_CameraLow);
		m_CameraSizeToggle.Add(m_UTog_CameraMiddle);
		m_CameraSizeToggle.Add(m_UTog_CameraHigh);
		for (int k = 0; k < m_CameraSizeToggle.Count; k++)
		{
			int type = k;
			m_CameraSizeToggle[k].onValueChanged.AddListener(delegate(bool ison)
			{
				if (ison)
				{
					SetCamera(type);
				}
			});
		}
		// Runs after the listeners are attached, but NowCamera uses SetIsOnWithoutNotify, so no
		// distance is written back.
		NowCamera();
		m_BattleCameraToggle = new List<Toggle>();
		m_BattleCameraToggle.Add(m_UTog_BattleCameraLow);
		m_BattleCameraToggle.Add(m_UTog_BattleCameraMiddle);
		m_BattleCameraToggle.Add(m_UTog_BattleCameraHigh);
		for (int l = 0; l < m_BattleCameraToggle.Count; l++)
		{
			int type2 = l;
			m_BattleCameraToggle[l].onValueChanged.AddListener(delegate(bool ison)
			{
				if (ison)
				{
					SetCamera(type2, isBattle: true);
				}
			});
		}
		NowBattleCamera();
		// The vsync count is stored as a string; a missing key reads as 0.
		m_Com_VSync.Value = PlayerPrefs.GetString(PlayerPrefKeys.KvSyncCount, "0").ToInt();
		m_Com_VSync.SetAction(delegate(float value)
		{
			SetVsync((int)value);
		});
		// The order here must match fs.
		switchBtns = new Com_Setting[11]
		{
			m_Com_Party,
			m_Com_Duel,
			m_Com_Friend,
			m_Com_Trade,
			m_Com_BattleInjury,
			m_Com_ShieldStall,
			m_Com_StallHaveSee,
			m_Com_Eeffect,
			m_Com_NoBattleCard,
			m_Com_BattleLock,
			m_Com_OnKeyStall
		};
		for (int m = 0; m < switchBtns.Length; m++)
		{
			int i2 = m;
			// The initial state comes from playerfs as it is at this moment; setData refreshes the
			// switches once a uid is chosen.
			if (playerfs.HasFlag(fs[m]))
			{
				switchBtns[m].Value = 1f;
			}
			else
			{
				switchBtns[m].Value = 0f;
			}
			switchBtns[m].SetAction(delegate(float value)
			{
				OnSwitchChange((int)value, i2);
			});
		}
		// Index 0 clears both hide bits, 1 selects full members and 2 selects shield-player; see
		// OnChangeHidePlayerState.
		m_HidePlayer = new Toggle[3] { m_UTog_Normal, m_UTog_FullTeam, m_UTog_All };
		for (int n = 0; n < m_HidePlayer.Length; n++)
		{
			int id = n;
			m_HidePlayer[n].onValueChanged.AddListener(delegate(bool ison)
			{
				if (ison)
				{
					OnChangeHidePlayerState(id);
				}
			});
		}
		m_BattleToggle = new List<Toggle>();
		m_BattleToggle.Add(m_UTog_Togther);
		m_BattleToggle.Add(m_UTog_Random);
		for (int num = 0; num < m_BattleToggle.Count; num++)
		{
			int id;
			id = num;
			// Index 1 sets the random-battle bit and index 0 clears it; the whole flag word is
			// then sent for m_Uid.
			m_BattleToggle[num].onValueChanged.AddListener(delegate(bool ison)
			{
				if (ison)
				{
					if (id == 1)
					{
						playerfs |= PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM;
					}
					else
					{
						playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM;
					}
					Manager<RoleManager>.Instance.SendConfig((int)playerfs, m_Uid);
				}
			});
		}
		// Seeds the key with 0 on first run so the read below always finds a value; 1 means the
		// level-one pet stop is on.
		if (!PlayerPrefs.HasKey("StopLevelOne"))
		{
			PlayerPrefs.SetInt("StopLevelOne", 0);
		}
		int @int = PlayerPrefs.GetInt("StopLevelOne");
		Manager<BattleManager>.Instance.LevelOnePetStop = @int == 1;
		m_Com_CaptePet.Value = (Manager<BattleManager>.Instance.LevelOnePetStop ? 1 : 0);
		m_Com_CaptePet.SetAction(delegate(float value)
		{
			if (value == 1f)
			{
				PlayerPrefs.SetInt("StopLevelOne", 1);
			}
			else
			{
				PlayerPrefs.SetInt("StopLevelOne", 0);
			}
			Manager<BattleManager>.Instance.LevelOnePetStop = ((value == 1f) ? true : false);
		});
		// Reads the stored value, 0 when absent; ItemManager.FastEquip is updated only when the
		// switch changes.
		m_Com_FastEquip.Value = PlayerPrefs.GetInt("FastEquip");
		m_Com_FastEquip.SetAction(delegate(float value)
		{
			if (value == 1f)
			{
				PlayerPrefs.SetInt("FastEquip", 1);
			}
			else
			{
				PlayerPrefs.SetInt("FastEquip", 0);
			}
			Manager<ItemManager>.Instance.FastEquip = ((value == 1f) ? true : false);
		});
		m_Com_Joystick.Value = (GameConfig.systemConfig.joystickSwitch ? 1 : 0);
		m_Com_Joystick.SetAction(delegate(float value)
		{
			JoystickSwitch((int)value);
		});
		// Options are built as "width*height" from PIXELS_PERFECT_RESOLUTIONS. The loop below
		// selects the entry equal to the current screen size, taking the last match if several
		// match, and leaves the default selection when none match.
		m_Drd_Resolution.Rotation_Z = -180f;
		List<TMP_Dropdown.OptionData> list = new List<TMP_Dropdown.OptionData>();
		for (int num2 = 0; num2 < GlobalDefine.PIXELS_PERFECT_RESOLUTIONS.Length; num2++)
		{
			int[] array = GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[num2];
			list.Add(new TMP_Dropdown.OptionData($"{array[0]}*{array[1]}"));
		}
		m_Drd_Resolution.options = list;
		m_Drd_Resolution.onValueChanged.AddListener(ResolutionCallback);
		for (int num3 = 0; num3 < GlobalDefine.PIXELS_PERFECT_RESOLUTIONS.Length; num3++)
		{
			if (GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[num3][0] == AppManager.ScreenWidth && GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[num3][1] == AppManager.ScreenHeight)
			{
				m_Drd_Resolution.value = num3;
			}
		}
		// The resolution row is shown and both notch sliders are hidden, though their listeners
		// stay wired.
		m_Obj_Resolution.gameObject.SetActive(value: true);
		m_Obj_SpecialLeft.gameObject.SetActive(value: false);
		m_Obj_SpecialRight.gameObject.SetActive(value: false);
		m_Btn_LogOut.onClick.AddListener(OnClickLogOutCallback);
		m_Btn_LockScreeen.onClick.AddListener(OnClickLockScreeenCallback);
		m_Btn_Notice.onClick.AddListener(OnClickNoticeCallback);
		m_Btn_RepareBattle.onClick.AddListener(OnClickRepareBattle);
		// Lets Update run, so hotkey capture works while the panel is open.
		base.NeedUpdate = true;
		// Registers OnChangeUid as the selector's callback for character changes.
		m_Com_Mulit.Init(OnChangeUid);
		// Selects the game category only after all listeners and arrays above exist.
		m_SettingType[0].IsOn = true;
	}

	/// <summary>
	/// Switches the panel to another character. If the battle page is on, pending thresholds are
	/// sent while m_Uid still holds the old uid, and the new uid's HP/MP state is requested before
	/// m_Uid changes. Then playerfs is reloaded from that character's etcFlag, and every dependent
	/// view, including any open child panel, is refreshed.
	/// </summary>
	private void OnChangeUid(string uid)
	{
		if (m_UTog_Battle.isOn)
		{
			SendHpMpSetting();
			CheckHpMpState(uid);
		}
		m_Uid = uid;
		PlayerData playerFromUid = PlayerDataHolder.GetPlayerFromUid(uid);
		playerfs = playerFromUid.etcFlag;
		setData(uid);
		m_Currency.SetUid(uid);
		// SetIsOnWithoutNotify keeps the random-battle listener from sending the config straight
		// back.
		if (playerfs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM))
		{
			m_BattleToggle[1].SetIsOnWithoutNotify(value: true);
		}
		else
		{
			m_BattleToggle[0].SetIsOnWithoutNotify(value: true);
		}
		SetsServerAndHead();
		if (m_CdKeyPanel != null)
		{
			m_CdKeyPanel.ChangeUid(uid);
		}
		if (m_SecurityCodePanel != null)
		{
			m_SecurityCodePanel.ChangeUid(uid);
		}
	}

	protected override void OnDestroy()
	{
		// Runs first, while the sliders still hold the edited thresholds; the rest drops the flag
		// subscription and per-show state so the next OnShow starts clean.
		SendHpMpSetting();
		PlayerDataHolder.OnFsChanged -= setData;
		m_CameraSizeToggle.Clear();
		m_CameraSizeToggle = null;
		m_BattleCameraToggle.Clear();
		m_CameraSizeToggle = null;
		m_BattleToggle.Clear();
		m_BattleToggle = null;
		m_HpMpSwitch = false;
		m_SelectHotkey = -1;
		m_CdKeyPanel = null;
		m_SecurityCodePanel = null;
		m_HpMpInfo = null;
	}

	private void OnClickLogOutCallback()
	{
		Manager<NotifyManager>.Instance.ShowMessageBox("确定<color=#ff5a00>[登出游戏]</color>吗？", "", delegate
		{
			// Both branches run only after confirmation and set ignoreAutoReconnect before
			// disconnecting; a live connection sends a logout, and otherwise the socket is closed
			// directly.
			GameConfig.ignoreAutoReconnect = true;
			if (NetworkManager.Client.isConnected)
			{
				Manager<LoginManager>.Instance.SendLogout();
				Singleton<AudioUtil>.Instance.PlaySE(206);
			}
			else
			{
				NetworkManager.Client.Close(CloseReason.ClientPassiveCloseSocket);
			}
		}, "登 出", "");
	}

	/// <summary>
	/// Activates only the object at index. Entering the battle page (3) requests fresh HP/MP data,
	/// and switching to any other page sends changed thresholds, which SendHpMpSetting skips when
	/// no reply baseline exists.
	/// </summary>
	private void ShowPanel(int index)
	{
		for (int i = 0; i < m_SettingObj.Length; i++)
		{
			m_SettingObj[i].SetActive(i == index);
		}
		if (index == 3)
		{
			CheckHpMpState(m_Uid);
		}
		else
		{
			SendHpMpSetting();
		}
	}

	/// <summary>
	/// Copies the current character uid to the system clipboard and confirms with a tip.
	/// </summary>
	private void OnClickPlayerId()
	{
		GUIUtility.systemCopyBuffer = m_Uid;
		Manager<NotifyManager>.Instance.Tip("您的角色ID拷贝到剪贴板");
	}

	/// <summary>
	/// Opens the security code panel for m_Uid, with the second argument 1 passed as it stands.
	/// </summary>
	private void OnClickBackRegistrationCallback()
	{
		UIManager.GetUIPanel<SecurityCodePanel>().Open(m_Uid, 1);
	}

	/// <summary>
	/// Opens the screen locker, then closes this panel.
	/// </summary>
	private void OnClickLockScreeenCallback()
	{
		UIManager.GetUIPanel<ScreenLocker>().Open();
		Close();
	}

	private void OnClickNoticeCallback()
	{
		Manager<LoginManager>.Instance.OpenNoticePanel();
	}

	/// <summary>
	/// Fills the head, name, ID and server labels. The server label indexes serverList by
	/// LoginManager's GroupIndex and ServerIndex, so both must be in range for the current list.
	/// </summary>
	private void SetsServerAndHead()
	{
		PlayerData playerFromUid = PlayerDataHolder.GetPlayerFromUid(m_Uid);
		m_Com_PlayerHead.SetData(playerFromUid);
		m_Txt_PlayerName.text = "角色名：<color=#8E460F>" + playerFromUid.name + "</color>";
		m_Txt_PlayerID.text = "ID：<color=#8E460F>" + m_Uid + "</color>";
		GameServerGroupInfo gameServerGroupInfo = DataCenterHotfix.serverList.ListServer[Manager<LoginManager>.Instance.GroupIndex];
		GameServerInfo gameServerInfo = gameServerGroupInfo.Servers[Manager<LoginManager>.Instance.ServerIndex];
		m_Txt_Server.text = "服务器：<color=#8E460F>" + gameServerGroupInfo.GroupName + "-" + gameServerInfo.name + "</color>";
	}

	/// <summary>
	/// Captures a key for the hotkey field chosen in m_SelectHotkey. Mouse clicks are ignored so
	/// the click that focuses the field does not count, and V is always refused. Every path past
	/// the early return resets m_SelectHotkey to -1.
	/// </summary>
	protected override void Update()
	{
		if (m_SelectHotkey < 0 || !Input.anyKeyDown || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			return;
		}
		bool flag = false;
		Dictionary<string, KeyCode> hotkeyRecord = Manager<HotKeyCallBack>.Instance.HotkeyRecord;
		if (Input.GetKeyDown(KeyCode.V))
		{
			Manager<NotifyManager>.Instance.Tip("V不能用作快捷键！");
			m_HotKeys[m_SelectHotkey].DeactivateInputField(clearSelection: true);
			m_HotKeys[m_SelectHotkey].text = hotkeyRecord[m_HotkeyName[m_SelectHotkey]].ToString();
			m_SelectHotkey = -1;
			return;
		}
		string text = "只能使用字母、数字和F1-F12键作为快捷键";
		bool flag2 = false;
		// Only AvailableHotKey values are accepted; the first one pressed is tried, and a key
		// outside the enum leaves flag false, which shows the default tip.
		foreach (KeyCode value in Enum.GetValues(typeof(AvailableHotKey)))
		{
			if (!Input.GetKeyDown(value))
			{
				continue;
			}
			// All recorded bindings are compared, including the selected field's own. For example,
			// if Map is bound to M and M is pressed while Bag is selected, the conflict tip shows
			// and Bag's old text is restored.
			foreach (KeyCode item in hotkeyRecord.Values)
			{
				if (item == value)
				{
					text = "热键冲突，请重新设置";
					flag2 = true;
					break;
				}
			}
			// A free key is shown, stored under the field's name in HotkeyRecord and saved at
			// once.
			if (!flag2)
			{
				flag = true;
				m_HotKeys[m_SelectHotkey].text = value.ToString();
				m_HotKeys[m_SelectHotkey].DeactivateInputField(clearSelection: true);
				hotkeyRecord[m_HotkeyName[m_SelectHotkey]] = value;
				Manager<HotKeyCallBack>.Instance.SaveHotkey();
				m_SelectHotkey = -1;
				break;
			}
		}
		// On failure, text holds either the allowed-keys message or the conflict message, and the
		// field goes back to its recorded key.
		if (!flag)
		{
			Manager<NotifyManager>.Instance.Tip(text);
			m_HotKeys[m_SelectHotkey].DeactivateInputField(clearSelection: true);
			m_HotKeys[m_SelectHotkey].text = hotkeyRecord[m_HotkeyName[m_SelectHotkey]].ToString();
			m_SelectHotkey = -1;
		}
	}

	/// <summary>
	/// The uint cast folds negatives into the range check: 0, 1 and 2 pass through, while -1 or 5
	/// both become 2. The result is published through UniRx's MessageBroker with sender
	/// DisplayNameSwitch.
	/// </summary>
	public static void SetNameOption(int selectIndex)
	{
		if ((uint)selectIndex <= 2u)
		{
			m_SettingChangeMsg.body = selectIndex;
		}
		else
		{
			m_SettingChangeMsg.body = 2;
		}
		SettingChangeMessage settingChangeMessage = m_SettingChangeMsg;
		settingChangeMessage.sender = "DisplayNameSwitch";
		MessageBroker.Default.Publish(settingChangeMessage);
	}

	/// <summary>
	/// Applies stored settings without the panel being open. Each fs bit of the main player's
	/// etcFlag goes through setSystem without tips, the volumes get the same ×10 scaling as the
	/// sliders, and the name option and notch offsets are restored.
	/// </summary>
	public static void initSystem()
	{
		for (int i = 0; i < fs.Length; i++)
		{
			setSystem(PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid).etcFlag, i, tipFlag: false);
		}
		AudioManager.SEVolume = GameConfig.systemConfig.SEVolume * 10;
		AudioManager.BGMVolume = GameConfig.systemConfig.BGMVolume * 10;
		SetNameOption(GameConfig.systemConfig.displayNameSwitch);
		AppManager.SetNotchOffsetTop(GameConfig.systemConfig.specialScreenLeft);
		AppManager.SetNotchOffsetBottom(GameConfig.systemConfig.specialScreenRight);
	}

	/// <summary>
	/// Mirrors one flag bit into local state and, when tipFlag is set, shows an on/off tip. Indices
	/// 0 to 3 and 7 set GameConfig switches, and 7 also publishes EffectSwitch with body 1 or 0.
	/// Index 9 stores BattleLook as 0 when the bit is set and 1 when it is clear. Indices 4, 5, 6
	/// and 10 only show a tip, and an index with no case, such as 8, changes nothing.
	/// </summary>
	public static void setSystem(PROTO_CHAR_FS playerFS, int index, bool tipFlag = true)
	{
		// Acts only while m_Uid is empty or equals the main player's uid, so edits for an
		// alternate character never touch local config.
		if (string.IsNullOrEmpty(m_Uid) || !(m_Uid != PlayerDataHolder.MainPlayerUid))
		{
			switch (index)
			{
			case 0:
				GameConfig.systemConfig.partySwitch = playerFS.HasFlag(fs[index]);
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启组队" : "关闭组队");
				}
				break;
			case 1:
				GameConfig.systemConfig.pkSwitch = playerFS.HasFlag(fs[index]);
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启决斗" : "关闭决斗");
				}
				break;
			case 2:
				GameConfig.systemConfig.nameCardSwitch = playerFS.HasFlag(fs[index]);
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启交友" : "关闭好友");
				}
				break;
			case 3:
				GameConfig.systemConfig.tradeSwitch = playerFS.HasFlag(fs[index]);
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启交易" : "关闭交易");
				}
				break;
			case 4:
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启受伤停战" : "关闭受伤停战");
				}
				break;
			case 5:
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "屏蔽摊位" : "显示摊位");
				}
				break;
			case 6:
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启摊位已阅" : "关闭摊位已阅");
				}
				break;
			case 7:
				GameConfig.systemConfig.effectSwitch = playerFS.HasFlag(fs[index]);
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启特效" : "关闭特效");
				}
				m_SettingChangeMsg.sender = "EffectSwitch";
				m_SettingChangeMsg.body = (GameConfig.systemConfig.effectSwitch ? 1 : 0);
				MessageBroker.Default.Publish(m_SettingChangeMsg);
				break;
			case 9:
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启战斗注视" : "关闭战斗注视");
				}
				PlayerPrefs.SetInt("BattleLook", playerFS.HasFlag(fs[index]) ? 0 : 1);
				break;
			case 10:
				if (tipFlag)
				{
					Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启一键看摊" : "关闭一键看摊");
				}
				break;
			}
		}
	}

	/// <summary>
	/// Called by flag change events and by uid switches, but acts only for the panel's current uid.
	/// It syncs each switch to its bit in playerfs, writing Value only when it differs, then
	/// updates the hide-player toggles.
	/// </summary>
	private void setData(string uid)
	{
		if (!(uid != m_Uid))
		{
			for (int i = 0; i < switchBtns.Length; i++)
			{
				if (playerfs.HasFlag(fs[i]))
				{
					if (switchBtns[i].Value == 0f)
					{
						switchBtns[i].Value = 1f;
					}
				}
				else if (switchBtns[i].Value == 1f)
				{
					switchBtns[i].Value = 0f;
				}
			}
			SetHidePlayerState();
		}
	}

	/// <summary>
	/// Full-members wins over shield-player when both bits are set. Because isOn is assigned
	/// instead of SetIsOnWithoutNotify, a toggle that actually changes fires the OnShow listener,
	/// which rewrites both bits and calls SendConfig.
	/// </summary>
	private void SetHidePlayerState()
	{
		if (playerfs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS))
		{
			m_UTog_FullTeam.isOn = true;
		}
		else if (playerfs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER))
		{
			m_UTog_All.isOn = true;
		}
		else
		{
			m_UTog_Normal.isOn = true;
		}
	}

	/// <summary>
	/// Keeps the two hide bits mutually exclusive: 0 clears both, 1 sets full-members and clears
	/// shield-player, and 2 does the reverse. Any other index sends playerfs unchanged.
	/// </summary>
	private void OnChangeHidePlayerState(int index)
	{
		if (index == 0)
		{
			playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER;
			playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS;
		}
		else if (index == 1)
		{
			playerfs |= PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS;
			playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER;
		}
		else if (index == 2)
		{
			playerfs |= PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER;
			playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS;
		}
		Manager<RoleManager>.Instance.SendConfig((int)playerfs, m_Uid);
	}

	/// <summary>
	/// index is the dropdown position, which matches the order the options were built from
	/// PIXELS_PERFECT_RESOLUTIONS.
	/// </summary>
	private void ResolutionCallback(int index)
	{
		int num = GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[index][0];
		int num2 = GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[index][1];
		AppManager.SetResolution(num, num2);
	}

	/// <summary>
	/// repairBattle is the remaining count; at zero or below only a limit tip shows and no dialog
	/// opens.
	/// </summary>
	private void OnClickRepareBattle()
	{
		if (PlayerDataHolder.playerData.repairBattle > 0)
		{
			Manager<NotifyManager>.Instance.ShowMessageBox("您确定要修复战斗吗？", "", delegate
			{
				Manager<BattleRelpayManager>.Instance.RepareBattle();
			});
		}
		else
		{
			Manager<NotifyManager>.Instance.Tip("今日修复战斗次数已达上限");
		}
	}

	/// <summary>
	/// Types 0, 1 and 2 give 150, 137 and 125, and any other type keeps 150. The battle distance is
	/// only saved for later. The normal distance is saved and applied to the main camera at once,
	/// unless a battle is running.
	/// </summary>
	private void SetCamera(int type, bool isBattle = false)
	{
		int num = 150;
		switch (type)
		{
		case 0:
			num = 150;
			break;
		case 1:
			num = 137;
			break;
		case 2:
			num = 125;
			break;
		}
		if (isBattle)
		{
			PlayerPrefs.SetInt("BattleCameraDistance", num);
			return;
		}
		PlayerPrefs.SetInt(PlayerPrefKeys.KCameraDistance, num);
		if (!BattleDataHolder.IsInBattle)
		{
			CameraManager.instance.SetMainCameraPPU(num);
		}
	}

	/// <summary>
	/// A missing key is seeded with 150. The stored value maps back to a toggle: 125 gives 2, 150
	/// gives 0, and anything else, such as 137, gives 1.
	/// </summary>
	private void NowBattleCamera()
	{
		int num;
		int num2;
		if (PlayerPrefs.HasKey("BattleCameraDistance"))
		{
			num2 = PlayerPrefs.GetInt("BattleCameraDistance");
		}
		else
		{
			num2 = 150;
			PlayerPrefs.SetInt("BattleCameraDistance", num2);
		}
		num = ((num2 != 125) ? ((num2 != 150) ? 1 : 0) : 2);
		m_BattleCameraToggle[num].SetIsOnWithoutNotify(value: true);
	}

	private void NowCamera()
	{
		int num;
		// Falls back to the camera's current value without saving it; the mapping below is the
		// same as in NowBattleCamera.
		int num2 = (PlayerPrefs.HasKey(PlayerPrefKeys.KCameraDistance) ? PlayerPrefs.GetInt(PlayerPrefKeys.KCameraDistance) : CameraManager.instance.CurPPU);
		num = ((num2 != 125) ? ((num2 != 150) ? 1 : 0) : 2);
		m_CameraSizeToggle[num].SetIsOnWithoutNotify(value: true);
	}

	/// <summary>
	/// Each switch starts from whether its channel bit is set in the stored Channel mask, and its
	/// action passes its own index to OnClickChannel.
	/// </summary>
	private void InitChannelSetting()
	{
		m_ChannelBtns = new Com_Setting[5] { m_Com_SysChannel, m_Com_WorldChannel, m_Com_FamilyChannel, m_Com_PresentChannel, m_Com_TeamChannel };
		MiniChannel[] array = Com_ChannelSetup.channel;
		Proto_PlayerFlg config = PlayerDataHolder.Config;
		for (int i = 0; i < m_ChannelBtns.Length; i++)
		{
			int count = i;
			m_ChannelBtns[i].Value = (((MiniChannel)config.Channel).HasFlag(array[i]) ? 1 : 0);
			m_ChannelBtns[i].SetAction(delegate(float value)
			{
				OnClickChannel((int)value, count);
			});
		}
	}

	/// <summary>
	/// A value of 1 ORs the channel bit into the mask and 0 clears it; for example, a mask of 5
	/// with bit 4 cleared becomes 1. The message goes out only when the network is available, but
	/// the new mask is written to PlayerDataHolder.Config either way.
	/// </summary>
	private void OnClickChannel(int value, int index)
	{
		Proto_PlayerFlg config = PlayerDataHolder.Config;
		MiniChannel[] array = Com_ChannelSetup.channel;
		if (value == 1)
		{
			config.Channel |= (int)array[index];
		}
		else
		{
			config.Channel &= (int)(~array[index]);
		}
		if (NetworkManager.isAvaliable)
		{
			Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC, config);
		}
		PlayerDataHolder.Config.Channel = config.Channel;
	}

	/// <summary>
	/// The reply arrives later through OnEvent as an HPFP event.
	/// </summary>
	private void CheckHpMpState(string uid)
	{
		Manager<RoleManager>.Instance.SendHpFp("血魔池设置", uid);
	}

	/// <summary>
	/// Compares the sliders with the last reply and sends only the thresholds that differ, so an
	/// unchanged page sends nothing; slider values are truncated to int.
	/// </summary>
	private void SendHpMpSetting()
	{
		if (m_HpMpInfo != null)
		{
			int num = (int)m_USld_HpPersent.value;
			int num2 = (int)m_USld_MpPersent.value;
			if (num != m_HpMpInfo.LowRateHp)
			{
				Manager<RoleManager>.Instance.SendHpFp("血池阈值", m_Uid, num);
			}
			if (num2 != m_HpMpInfo.LowRateFp)
			{
				Manager<RoleManager>.Instance.SendHpFp("魔池阈值", m_Uid, num2);
			}
		}
	}

	/// <summary>
	/// The slider listeners only update the percent labels; the values reach the server later
	/// through SendHpMpSetting.
	/// </summary>
	private void InitHpMp()
	{
		m_USld_HpPersent.onValueChanged.AddListener(delegate(float value)
		{
			OnHpMpSetChange(value, isHp: true);
		});
		m_USld_MpPersent.onValueChanged.AddListener(delegate(float value)
		{
			OnHpMpSetChange(value, isHp: false);
		});
		m_Com_HpMpSwitch.SetAction(delegate(float value)
		{
			OnClickHpMpSwitchBtn((int)value);
		});
	}

	/// <summary>
	/// Any value other than 1 counts as off; the request label and the tip use the same string.
	/// </summary>
	private void OnClickHpMpSwitchBtn(int value)
	{
		m_HpMpSwitch = value == 1;
		string text = (m_HpMpSwitch ? "开启血魔池" : "关闭血魔池");
		Manager<RoleManager>.Instance.SendHpFp(text, m_Uid);
		Manager<NotifyManager>.Instance.Tip(text);
	}

	/// <summary>
	/// Shows the raw float with a percent sign; for example, 30 becomes 30%.
	/// </summary>
	private void OnHpMpSetChange(float value, bool isHp)
	{
		if (isHp)
		{
			m_Txt_HpPersent.text = $"{value}%";
		}
		else
		{
			m_Txt_MpPersent.text = $"{value}%";
		}
	}

	/// <summary>
	/// m_HotkeyName and m_HotKeys are parallel, and each name is a key into HotkeyRecord, whose
	/// indexer throws if a name is missing. Selecting a field records its index so Update captures
	/// the next key.
	/// </summary>
	private void InitHotKeySet()
	{
		m_HotkeyName = new List<string>();
		m_HotkeyName.Add("Bag");
		m_HotkeyName.Add("Pet");
		m_HotkeyName.Add("Character");
		m_HotkeyName.Add("Collection");
		m_HotkeyName.Add("Make");
		m_HotkeyName.Add("Map");
		m_HotkeyName.Add("BossKey");
		m_HotKeys = new TMP_InputField[7] { m_ITxt_Bag, m_ITxt_Pet, m_ITxt_Character, m_ITxt_Collection, m_ITxt_Make, m_ITxt_Map, m_ITxt_Boss };
		for (int i = 0; i < m_HotKeys.Length; i++)
		{
			int index = i;
			m_HotKeys[i].text = Manager<HotKeyCallBack>.Instance.HotkeyRecord[m_HotkeyName[i]].ToString();
			m_HotKeys[i].onSelect.AddListener(delegate
			{
				m_SelectHotkey = index;
			});
		}
	}

	/// <summary>
	/// Tab 0 shows the system page and hides the child panels. Tab 1 hides the page and creates the
	/// CD key panel under m_Obj_Default on first use, or unhides it. Tab 2 only sends a request;
	/// the security code panel appears when the SAFECODE reply reaches OnEvent.
	/// </summary>
	private void OnClickPage(int index)
	{
		if (index == 0)
		{
			m_Obj_System.SetActive(value: true);
			if (m_CdKeyPanel != null && !m_CdKeyPanel.isHided)
			{
				m_CdKeyPanel.SetHide(hide: true);
			}
			if (m_SecurityCodePanel != null && !m_SecurityCodePanel.isHided)
			{
				m_SecurityCodePanel.SetHide(hide: true);
			}
		}
		else if (index == 1)
		{
			m_Obj_System.SetActive(value: false);
			if (m_CdKeyPanel == null)
			{
				m_CdKeyPanel = UIManager.GetChildPanel<Com_Cdkey>();
				m_CdKeyPanel.Open(this, m_Obj_Default.transform, m_Uid);
			}
			else if (m_CdKeyPanel != null && m_CdKeyPanel.isHided)
			{
				m_CdKeyPanel.SetHide(hide: false);
			}
			if (m_SecurityCodePanel != null && !m_SecurityCodePanel.isHided)
			{
				m_SecurityCodePanel.SetHide(hide: true);
			}
		}
		else if (index == 2)
		{
			Manager<RoleManager>.Instance.SendCentralControlCode("获取安全信息", m_Uid);
		}
	}

	/// <summary>
	/// SAFECODE hides the system page and the CD key panel, then creates, unhides or refreshes the
	/// security code panel with the Proto_SC_Lock payload. HPFP is handled only while the battle
	/// page is active, and other event types are ignored.
	/// </summary>
	private void OnEvent(ROLE_TYPE_EVENT type, object obj)
	{
		if (type == ROLE_TYPE_EVENT.SAFECODE)
		{
			Proto_SC_Lock proto_SC_Lock = obj as Proto_SC_Lock;
			m_Obj_System.SetActive(value: false);
			if (m_CdKeyPanel != null && !m_CdKeyPanel.isHided)
			{
				m_CdKeyPanel.SetHide(hide: true);
			}
			if (m_SecurityCodePanel == null)
			{
				m_SecurityCodePanel = UIManager.GetChildPanel<Com_SecurityCode>();
				m_SecurityCodePanel.Open(this, m_Obj_Default.transform, m_Uid, proto_SC_Lock);
			}
			else if (m_SecurityCodePanel != null && m_SecurityCodePanel.isHided)
			{
				m_SecurityCodePanel.SetHide(hide: false);
				m_SecurityCodePanel.Refresh(proto_SC_Lock);
			}
			else
			{
				m_SecurityCodePanel.Refresh(proto_SC_Lock);
			}
		}
		else
		{
			if (type != ROLE_TYPE_EVENT.HPFP || !m_Obj_Battle.activeSelf)
			{
				return;
			}
			// A reply for another uid clears m_HpMpInfo instead of filling the sliders, so no
			// stale baseline is kept.
			m_HpMpInfo = obj as Proto_SC_HpFp;
			if (m_HpMpInfo.KUid != m_Uid)
			{
				m_HpMpInfo = null;
			}
			else
			{
				// Assigning Slider.value raises onValueChanged when the value changes, so the
				// percent labels update too.
				m_USld_HpPersent.value = m_HpMpInfo.LowRateHp;
				m_USld_MpPersent.value = m_HpMpInfo.LowRateFp;
			}
		}
	}

	/// <summary>
	/// Only a value of 1 shows the on tip, and any other count shows off. The value is saved as the
	/// string that OnShow reads back.
	/// </summary>
	private void SetVsync(int value)
	{
		QualitySettings.vSyncCount = value;
		PlayerPrefs.SetString(PlayerPrefKeys.KvSyncCount, value.ToString());
		if (value == 1)
		{
			Manager<NotifyManager>.Instance.Tip("开启垂直同步");
		}
		else
		{
			Manager<NotifyManager>.Instance.Tip("关闭垂直同步");
		}
	}

	/// <summary>
	/// Saves the joystick switch to the INI file at once; 1 enables it and anything else disables
	/// it.
	/// </summary>
	private void JoystickSwitch(int value)
	{
		GameConfig.systemConfig.joystickSwitch = value == 1;
		GameConfig.systemConfig.WriteInINIFile();
		string tip = ((value == 1) ? "启用摇杆" : "禁用摇杆");
		Manager<NotifyManager>.Instance.Tip(tip);
	}

	/// <summary>
	/// Updates bit fs[index] in playerfs, applies it locally through setSystem with a tip, saves
	/// the INI file and sends the whole flag word. When changeFlag is set, this call only clears it
	/// and does nothing else.
	/// </summary>
	private void OnSwitchChange(int value, int index)
	{
		if (changeFlag)
		{
			changeFlag = false;
		}
		else
		{
			if (value == 1)
			{
				playerfs |= fs[index];
			}
			else
			{
				playerfs = (PROTO_CHAR_FS)((int)playerfs & ~(int)fs[index]);
			}
			setSystem(playerfs, index, tipFlag: true);
			GameConfig.systemConfig.WriteInINIFile();
			Manager<RoleManager>.Instance.SendConfig((int)playerfs, m_Uid);
		}
	}
}
