/*
 * Shows a menu of five toggles that switch chat channel flags in the player's config. Toggle i
 * maps to channel[i], and each change sets or clears that bit in Config.Channel, sending the
 * config to the server when the network is available. OnInit wires the toggles and the background
 * button, then hides the menu. ShowMe sets each toggle from the stored flags before showing the
 * menu, and HideMe only deactivates the root.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class Com_ChannelSetup : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_channelsetup.prefab";

    /// <summary>
    /// Position here must match the toggle order: system, world, family, nearby and team for
    /// toggles 1 to 5.
    /// </summary>
    public static MiniChannel[] channel = new MiniChannel[] { MiniChannel.system, MiniChannel.world, MiniChannel.family, MiniChannel.nearby, MiniChannel.team };
    public ReferenceCollector collector;
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		
        var temp = collector.ReferenceMap;
        m_Btn_Bg = temp[0] as CustomButton;
        m_Tran_Main = temp[1] as RectTransform;
        m_Tog_Menu1 = temp[2] as CustomToggle;
        m_Tog_Menu2 = temp[3] as CustomToggle;
        m_Tog_Menu3 = temp[4] as CustomToggle;
        m_Tog_Menu4 = temp[5] as CustomToggle;
        m_Tog_Menu5 = temp[6] as CustomToggle;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Btn_Bg = null;
        this.m_Tran_Main = null;
        this.m_Tog_Menu1 = null;
        this.m_Tog_Menu2 = null;
        this.m_Tog_Menu3 = null;
        this.m_Tog_Menu4 = null;
        this.m_Tog_Menu5 = null;
    }

    private void OnInit()
    {
        // The array holds exactly five toggles, so channel must have at least five entries.
        this.m_Toggles = new Toggle[5];
        this.m_Toggles[0] = m_Tog_Menu1;
        this.m_Toggles[1] = m_Tog_Menu2;
        this.m_Toggles[2] = m_Tog_Menu3;
        this.m_Toggles[3] = m_Tog_Menu4;
        this.m_Toggles[4] = m_Tog_Menu5;
        
        for (int i = 0; i < this.m_Toggles.Length; ++i)
        {
            // The copy gives each listener its own channel index instead of the shared loop
            // variable.
            int count = i;
            this.m_Toggles[i].onValueChanged.AddListener(delegate (bool ison)
            {
                var config = PlayerDataHolder.Config;
                if (ison)
                {
                    // OR turns the flag on and AND with the complement turns it off, which leaves
                    // the other channel bits unchanged.
                    config.Channel |= (int)channel[count];
                }
                else
                {
                    config.Channel &= ~(int)channel[count];
                }

                // The config is sent only when NetworkManager.isAvaliable, but the new Channel
                // value is stored locally either way.
                if (NetworkManager.isAvaliable)
                {
                    Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC, config);
                }
                PlayerDataHolder.Config.Channel = config.Channel;
            });
        }
        this.m_Btn_Bg.onClick.AddListener(HideMe);
        // The menu starts hidden once setup is done.
        HideMe();
    }

    private void OnClear()
    {
        this.m_Toggles = null;
    }

    public CustomButton m_Btn_Bg;
    public RectTransform m_Tran_Main;
    public CustomToggle m_Tog_Menu1;
    public CustomToggle m_Tog_Menu2;
    public CustomToggle m_Tog_Menu3;
    public CustomToggle m_Tog_Menu4;
    public CustomToggle m_Tog_Menu5;

    private Toggle[] m_Toggles;


    private DG.Tweening.Tweener menuTweener;

    /// <summary>
    /// Must run after OnInit has built m_Toggles. Each toggle is set from the stored flags with
    /// HasFlag before the root is activated.
    /// </summary>
    public void ShowMe()
    {
        var config = PlayerDataHolder.Config;
        for (int i = 0; i < m_Toggles.Length; i++)
        {
            m_Toggles[i].isOn = ((MiniChannel)config.Channel).HasFlag(channel[i]);
        }
        collector.gameObject.SetActive(true);        
    }

    public void HideMe()
    {
        collector.gameObject.SetActive(false);
    }

    public string GetResPath()
    {
        return RESPATH;
    }
}
