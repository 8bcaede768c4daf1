/*
 * A plain holder for the scene nodes used to show a character in UI, such as the display
 * component, the HUD root, name and title text, and badge. Destroy only clears the references; it
 * does not destroy the objects.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面角色显示所用的节点：模型显示组件、头顶挂点、名字、称号、徽章
/// </summary>
public class UICharacterUINodes
{
    public Com_UICharacterDisplay uiCharacterDisplay;
    public Transform hudRoot;
    public TextMeshProUGUI txtCharacterName;
    public Image imgTitleBg;
    public TextMeshProUGUI txtTitleName;
    public Image imgBadge;
    public Transform namePos;
    public Transform titlePos;

    public void Destroy()
    {
        uiCharacterDisplay = null;
        hudRoot = null;
        txtCharacterName = null;
        imgTitleBg = null;
        txtTitleName = null;
        imgBadge = null;
        namePos = null;
        titlePos = null;
    }
}
