/*
 * Fills one skin list entry and reports clicks by index. OnInit hooks the CustomButton on the
 * collector's object. SetData stores the index and callback and sets the name and markers. A click
 * passes the stored index back.
 */
using System;
using Proto;

/// <summary>
/// 皮肤列表项
/// </summary>
public partial class Com_SkinPrefabs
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

    public void SetData(Proto_SkinData data, int index, string uid, Action<int> action)
    {
        m_Index = index;
        m_Action = action;
        m_Txt_Name.text = data.Name;
        // The lock shows when Flg is false.
        m_Obj_Lock.SetActive(!data.Flg);
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        // The in-use marker needs the player to be found, Flg to be set, and the player's skinId
        // to equal data.Id.
        m_Obj_Use.SetActive(player != null && data.Flg && player.skinId == data.Id);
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
