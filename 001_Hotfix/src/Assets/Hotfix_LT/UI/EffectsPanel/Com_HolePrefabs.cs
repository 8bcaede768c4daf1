/*
 * Fills one halo list entry and reports clicks by index. OnInit hooks the CustomButton on the
 * collector's object. SetData stores the index and callback and sets the markers. A click passes
 * the stored index back.
 */
using System;
using Proto;

/// <summary>
/// 光环列表项
/// </summary>
public partial class Com_HolePrefabs
{
    public CustomButton m_Button;
    public int m_Index;
    private Action<int> m_Action;

    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_Button = null;
        m_Action = null;
    }

    public void SetData(Proto_RoleHaloData data, int index, string uid, Action<int> action)
    {
        m_Index = index;
        m_Action = action;
        m_Txt_Name.text = data.Name;
        // A Status of 0 shows the lock.
        m_Obj_Lock.SetActive(data.Status == 0);
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        var config = Manager<cfg.ConfigManager>.Instance.GetTbRoleHaloConfig().GetOrDefault(data.Id);
        // The in-use marker shows only when the player and the halo config both exist, the Status
        // is non-zero, and the player's RoleHole equals the config's Grano.
        m_Obj_Use.SetActive(player != null && config != null && data.Status != 0 && player.RoleHole == config.Grano);
    }

    public void SetSelect(bool select)
    {
        m_Obj_Select.SetActive(select);
    }

    private void OnClickBtnCallback()
    {
        m_Action?.Invoke(m_Index);
    }
}
