/*
 * Drives the head-top widgets of a character entity on top of the shared name and bubble handling
 * in EntityUIBase. These are the family badge, a title shown either as a configured sprite or as
 * coloured outlined text, an antiwar tag, a viewed marker and occlusion effects. ShowTitle picks
 * the title form from the display switch and the title id. It records which parts it turned on in
 * showTitle and sets characterEffectTopOffect for GetCharacterEffectTopOffect. SetTitleVisable
 * later toggles only those recorded parts, and both methods end in RefreshTitleBackPos. Occlusion
 * effects are attached on demand and torn down by CloseOcclusionShowEffect, which OnDestroy also
 * calls.
 */
using DG.Tweening;
using System;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;
using cfg;
using cfg.Title;
using Hotfix.Core;
using cfg.Common;

public class CharacterUI : EntityUIBase
{
    [SerializeField]
    private Image titleBackground;

    [SerializeField]
    private TextMeshProUGUI titleText;

    [SerializeField]
    private GameObject hasView;

    [SerializeField]
    private GameObject AntiwarTag;

    /// <summary>
    /// Occlusion effects for this object's mesh, the name label and the title text; each stays null
    /// until OpenOcclusionShowEffect creates it.
    /// </summary>
    private RenderOcclusionShowEffect selfOccEff;
    private TMPOcclusionShowEffect nameOccEff;
    private TMPOcclusionShowEffect titleOccEff;

    private MEventHandle positionChangeHandle;

    /// <summary>
    /// Set by ShowTitle to 20 for a sprite title, 10 for a text title and 0 when no title shows.
    /// </summary>
    private int characterEffectTopOffect;

    [SerializeField]
    private TMP_Outline titleOutline;

    /// <summary>
    /// Any positive number shows the badge and loads familyIcon_&lt;n&gt; from the family atlas
    /// folder, so 3 loads familyIcon_3.png; zero or a negative number hides it without changing its
    /// sprite.
    /// </summary>
    public void ShowBadge(int badgeNo)
    {
        if (badgeNo > 0)
        {
            badge.gameObject.SetActive(true);
            badge.LoadSpriteFromProject(
                    $"assets/res/art/ui/atlastex/family/familyIcon_{badgeNo}.png"
                );
        }
        else
        {
            badge.gameObject.SetActive(false);
        }
    }

    public int GetCharacterEffectTopOffect()
    {
        return characterEffectTopOffect;
    }

    /// <summary>
    /// Only parts flagged by the last ShowTitle are toggled, so showing again cannot bring back a
    /// part that ShowTitle turned off.
    /// </summary>
    public void SetTitleVisable(bool visable)
    {
        if (titleText != null && showTitle.HasFlag(EShowTile.TITLE))
        {
            titleText.gameObject.SetActive(visable);
        }

        //没有拿到头衔的情况下
        if (titleBackground != null && showTitle.HasFlag(EShowTile.BOX))
        {
            titleBackground.gameObject.SetActive(visable);
        }
        RefreshTitleBackPos();
    }

    private void RefreshTitleBackPos()
    {
        // Keeps x and pins the text at y 22; the sprite background sits higher at y 32.
        if (titleText != null && titleText.gameObject.activeSelf)
        {
            RectTransform rect2D = titleText.GetComponent<RectTransform>();
            rect2D.localPosition = new Vector2(rect2D.localPosition.x, 22);
        }

        if (titleBackground != null && titleBackground.gameObject.activeSelf)
        {
            RectTransform rect2D = titleBackground.GetComponent<RectTransform>();
            rect2D.localPosition = new Vector2(rect2D.localPosition.x, 32);
        }
    }

    public void ShowTitle(string text, int id)
    {
        var displayNameSwitch = GameConfig.systemConfig.displayNameSwitch;
        showTitle = EShowTile.NONE;
        // Titles appear only when the config switch is above 1; at 0 or 1 the last branch hides
        // both parts and drops the offset to 0.
        if (displayNameSwitch > 1)
        {
            if (id > 0)
            {
                // A positive id must exist in the title map table; an unknown id hides both parts,
                // the same as a negative id.
                if (Manager<ConfigManager>.Instance.GetTbTitleMapConfig().DataMap.TryGetValue(
                        id,
                        out TitleMapConfig titleConfig
                    )){
                    // IsPicOrTxet true means a sprite title: the image is loaded by IconName from
                    // the title atlas folder and sized natively, the text is emptied and hidden,
                    // and the offset becomes 20.
                    if (titleConfig.IsPicOrTxet)
                    {
                        showTitle |= EShowTile.BOX;
                        titleBackground.gameObject.SetActive(true);
                        var targetImage = titleBackground.LoadSpriteFromProject(
                                $"assets/res/art/ui/atlastex/title/{titleConfig.IconName}.png"
                            );
                        targetImage.SetNativeSize(true);

                        titleText.text = string.Empty;
                        titleText.gameObject.SetActive(false);
                        characterEffectTopOffect = 20;
                    }
                    else
                    {
                        showTitle |= EShowTile.TITLE;
                        titleText.text = $"<color={titleConfig.Color}>{titleConfig.TextName}</color>";
                        // OutlineColor needs at least three entries, read as red, green and blue;
                        // alpha is fixed at 255.
                        titleOutline.effectColor = new Color32(titleConfig.OutlineColor[0],
                            titleConfig.OutlineColor[1], titleConfig.OutlineColor[2], 255);
                        titleOutline.faceDilate = 0.3f;
                        titleOutline.outlineWidth = 0.3f;
                        titleOutline.Refresh();
                        titleText.gameObject.SetActive(true);
                        titleBackground.gameObject.SetActive(false);
                        characterEffectTopOffect = 10;
                    }
                }
                else
                {
                    titleBackground.gameObject.SetActive(false);
                    titleText.gameObject.SetActive(false);
                    characterEffectTopOffect = 0;
                }
            }
            // 自定义显示-试炼，婚礼等，玩家选择自定义显示头衔，将不再根据等级显示
            else if(id==0)
            {
                TbCommonConfig common = Manager<ConfigManager>.Instance.GetTbCommonConfig();
                showTitle |= EShowTile.TITLE;
                titleText.text = $"<color={common.CustomNameColor}>{text}</color>";
                titleOutline.effectColor = new Color32(common.CustomOutlineColor[0],
                    common.CustomOutlineColor[1], common.CustomOutlineColor[2], 255);
                titleOutline.faceDilate = 0.3f;
                titleOutline.outlineWidth = 0.3f;
                titleOutline.Refresh();
                titleText.gameObject.SetActive(true);
                titleBackground.gameObject.SetActive(false);
                characterEffectTopOffect =10;
            }
            else
            {
                // A negative id hides both parts and clears the offset.
                titleBackground.gameObject.SetActive(false);
                titleText.gameObject.SetActive(false);
                characterEffectTopOffect = 0;
            }
        }
        else
        {
            titleBackground.gameObject.SetActive(false);
            titleText.gameObject.SetActive(false);
            characterEffectTopOffect = 0;
        }
        // Runs after every branch so whichever part stayed active gets its fixed height.
        RefreshTitleBackPos();
    }

    /// <summary>
    /// 1 shows the tag and 0 hides it; any other value leaves it as it was, and a missing tag
    /// object makes the call do nothing.
    /// </summary>
    public void SetFamilyBattleAntiwar(int effect)
    {
        if(AntiwarTag == null)
        {
            return;
        }
        if(effect == 1)
        {
            AntiwarTag.SetActive(true);
        }else if(effect == 0)
        {
            AntiwarTag.SetActive(false);
        }
    }

    #region 遮挡显示
    public void OpenOcclusionShowEffect(CameraEvent cameraEvent = CameraEvent.AfterForwardAlpha)
    {
        // Each effect is created only while its field is null, so repeated calls do not stack
        // components. The self effect also needs a MeshRenderer on this object, and all three
        // render against the main camera at the given camera event.
        if(selfOccEff == null && gameObject.GetComponent<MeshRenderer>() != null)
        {
            selfOccEff = RenderOcclusionShowEffect.Get(gameObject);
            selfOccEff.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, cameraEvent, 1);
        }

        if(nameOccEff == null && nameLabel !=  null)
        {
            nameOccEff = TMPOcclusionShowEffect.Get(nameLabel.gameObject);
            nameOccEff.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, cameraEvent, 1, false);
        }

        if(titleOccEff == null && titleText != null)
        {
            titleOccEff = TMPOcclusionShowEffect.Get(titleText.gameObject);
            titleOccEff.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, cameraEvent, 1, false);
        }

        // Registers onPositionChange on the owner given to SetOwner, so the owner must be set
        // before this call.
        if(positionChangeHandle == null)
        {
            //坐标变化监听
            owner.AddPositionListener(onPositionChange);
        }
    }
    
    /// <summary>
    /// Destroys the effect components and nulls the fields so a later OpenOcclusionShowEffect can
    /// create them again; the position handle is destroyed only if one is stored.
    /// </summary>
    public void CloseOcclusionShowEffect()
    {
        if(selfOccEff != null)
        {
            Destroy(selfOccEff);
            selfOccEff = null;
        }

        if(nameOccEff != null)
        {
            Destroy(nameOccEff);
            nameOccEff = null;
        }

        if(titleOccEff != null)
        {
            Destroy(titleOccEff);
            titleOccEff = null;
        }

        if(positionChangeHandle != null)
        {
            positionChangeHandle.Destroy();
            positionChangeHandle = null;
        }
    }

    /// <summary>
    /// Rebuilds the render commands of the name and title effects when the owner moves; the
    /// null-conditional calls skip effects that were not created.
    /// </summary>
    private void onPositionChange(Vector2 pos)
    {
        nameOccEff ?. RefreshRenderCmd();

        titleOccEff?.RefreshRenderCmd();
    }
    #endregion

    /// <summary>
    /// Both viewed-marker calls do nothing when no marker object is assigned.
    /// </summary>
    public void SetHasViewed()
    {
        if(hasView != null)
        {
            hasView.SetActive(true);
        }
    }

    public void CloseHasViewed()
    {
        if (hasView != null)
        {
            hasView.SetActive(false);
        }
    }

    /// <summary>
    /// The base cleanup clears owner first; then the effects are torn down and the serialized
    /// references dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        CloseOcclusionShowEffect();
        titleBackground = null;
        titleText = null;
        hasView = null;
    }
}
