/*
 * Binds a create-team button from a prefab's ReferenceCollector, sends a team-creation request
 * when it is clicked, and shows or hides its own root object when party data changes.
 * InitGeneralObjects wires the click and subscribes to PlayerDataHolder.OnPartyInfoChanged, and
 * ClearGeneralObjects unsubscribes. SetData must supply the team toggle before the first party
 * change arrives, because the handler reads that toggle's state.
 */
using Hotfix;
using Elravex;
using UnityEngine;
using UnityEngine.UI;


public class Com_CreateTeam : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_createteam.prefab";


    public ReferenceCollector collector;

    public CustomButton m_Btn_CreateTeam;

    private Toggle m_Tog_Team;




    #region Internal

    void OnInit()
    {
        m_Btn_CreateTeam.onClick.AddListener(OnClickCreateTeam);
        PlayerDataHolder.OnPartyInfoChanged += OnPartyInfoChanged;
    }

    void OnClear()
    {
        m_Tog_Team = null;
        PlayerDataHolder.OnPartyInfoChanged -= OnPartyInfoChanged;
    }

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        // ReferenceMap slot 0 has to hold the create-team button.
        m_Btn_CreateTeam = objs[0] as CustomButton;


        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Btn_CreateTeam = null;
    }
    #endregion
    /// <summary>
    /// 队伍数据有变化
    /// </summary>
    private void OnPartyInfoChanged()
    {
        // Visibility changes only while the team toggle is on. When it is off, the root keeps
        // whatever state it last had.
        if (m_Tog_Team.isOn)
        {
            //没队伍或队伍没人（默认数据还有一个队长）时显示
            bool hasTeam = PlayerDataHolder.teamData == null || PlayerDataHolder.teamData[0] == null || PlayerDataHolder.teamData[0].UseFlag == 0;
            this.collector.gameObject.SetActive(hasTeam);
        }
    }

    #region Btn Event

    private void OnClickCreateTeam()
    {
        Manager<TeamManager>.Instance.SendOperation("创建队伍","");
    }
    #endregion

    public void SetData(Toggle tog)
    {
        m_Tog_Team = tog;
    }
}
