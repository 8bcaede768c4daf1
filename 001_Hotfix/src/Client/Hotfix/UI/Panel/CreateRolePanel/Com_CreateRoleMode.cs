/*
 * Lets the player enter a name and cycle through the appearances listed in LoginManager's
 * CharacterHeads using left and right buttons. m_Index is the chosen position, and the label shows
 * it counted from 1. CurrentAnimationId reads the entry at m_Index, so it follows the latest
 * button press. InitGeneralObjects binds the parts by ReferenceMap position and then wires the
 * buttons in OnInit.
 */
using TMPro;

public class Com_CreateRoleMode : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/createrolepanel/com_createrolemode.prefab";

    public ReferenceCollector collector;

    public TMP_InputField m_ITxt_Name;
    public CustomButton m_Btn_Left;
    public TextMeshProUGUI m_Txt_Mode;
    public CustomButton m_Btn_Right;

    private int m_Index;

    /// <summary>选中的形象</summary>
    public int CurrentAnimationId => Manager<LoginManager>.Instance.CharacterHeads[m_Index];

    private void OnInit()
    {
        // Every bind starts from the first appearance.
        m_Index = 0;
        m_Btn_Left.onClick.AddListener(() => Switch(-1));
        m_Btn_Right.onClick.AddListener(() => Switch(1));
        Refresh();
    }

    private void OnClear() { }

    private void Switch(int step)
    {
        int count = Manager<LoginManager>.Instance.CharacterHeads.Length;
        // Adding count keeps the value non-negative before the modulo, so it wraps both ways; for
        // example, index 0, step -1 and count 4 gives (0 - 1 + 4) % 4 = 3.
        m_Index = (m_Index + step + count) % count;
        Refresh();
    }

    private void Refresh()
    {
        // Shows the 1-based position; index 0 is shown as number 1.
        m_Txt_Mode.text = string.Format("形象{0}", m_Index + 1);
    }

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) { this.InitGeneralObjects(c); }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // ReferenceMap order: name input, left button, mode label, right button.
        this.m_ITxt_Name = objs[0] as TMP_InputField;
        this.m_Btn_Left = objs[1] as CustomButton;
        this.m_Txt_Mode = objs[2] as TextMeshProUGUI;
        this.m_Btn_Right = objs[3] as CustomButton;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_ITxt_Name = null;
        this.m_Btn_Left = null;
        this.m_Txt_Mode = null;
        this.m_Btn_Right = null;
    }
}
