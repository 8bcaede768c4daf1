/*
 * Binds a UI character display to player, character, pet or role data and manages the labels
 * around it. The constructor creates the UICharacterDisplay and, when a HUD root exists,
 * subscribes so that character or ride changes move the HUD above the figure. Each Set method
 * fills the display, then calls SetRaycastPadding, which runs a computation through Timer that
 * trims the character image's raycast area to a bounded box. OnDestroy undoes the subscriptions
 * under the same condition, destroys the nodes and cancels the stored timer.
 */
using cfg.Title;
using cfg;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UICharacterEntity : ECSEntity
{
    public UICharacterDisplay UIDisplaySys { get; private set; }
    public HaloSystem haloSys { get; private set; }

    private UICharacterUINodes mCharacterUINodes;
    private float hudOffsetY = 0;
    /// <summary>
    /// Local scale of the display's collector, read once in the constructor and used to scale the
    /// height in onDisplayChange.
    /// </summary>
    private Vector3 characterRootScale = Vector3.one;

    /// <summary>
    /// Size in UI units of the box kept clickable around the pivot: 200 wide here and 300 high
    /// below.
    /// </summary>
    private const int MaxSizeOffsetX = 200;
    private const  int MaxSizeOffsetY = 300;

    private int m_timerId;
    public UICharacterEntity(UICharacterUINodes characterUINodes)
    {
        mCharacterUINodes = characterUINodes;

        UIDisplaySys = UICharacterDisplay.Create(mCharacterUINodes.uiCharacterDisplay, true, this);
        // Captured before any data is set, so later scale changes are not seen.
        characterRootScale = mCharacterUINodes.uiCharacterDisplay.collector.transform.localScale;

        hudOffsetY = 0;
        if (mCharacterUINodes.hudRoot != null)
        {
            UIDisplaySys.OnCharacterChange += onDisplayChange;
            UIDisplaySys.OnRideChange += onDisplayChange;
            // Vertical offset of the collector relative to the HUD root's parent, added to every
            // later HUD position.
            hudOffsetY = Util.GetTransformToTargetPos(mCharacterUINodes.uiCharacterDisplay.collector.transform, mCharacterUINodes.hudRoot.parent).y;
        } 
    }
    public void SetPlayerData(PlayerData data)
    {
        // Returns the outline flag and outputs the material for this animation id.
        var isPerfectPet = EntityFactory.GetPlayerAniMatConfig((int)data.animationDataID, out var animationMat);

        // Only this overload passes weapon and base animation ids; the others pass 0 for both.
        UIDisplaySys.SetCharacter(data.animationDataID, data.weaponsAnimid, data.baseAnimid, animationMat);
        UIDisplaySys.SetOutline(isPerfectPet);
        UIDisplaySys.SetAccessory(data.headDress);
        UIDisplaySys.SetRide((uint)data.RideSkinGrano);
        showName(data.name, new Color(50 / 255f, 1, 2 / 255f));
        showTitle(data.titleName, data.titleID);
        showBadge(data.familyBadge);
        UIDisplaySys.SetHalo(data.RoleHole);

        SetRaycastPadding();
    }
    public void SetCharacterData(CharacterData data)
    {
        var isPerfectPet = EntityFactory.GetPlayerAniMatConfig((int)data.animationDataID, out var animationMat);
        UIDisplaySys.SetCharacter(data.animationDataID, 0, 0, animationMat);
        UIDisplaySys.SetAccessory(data.AccesoryNo);
        UIDisplaySys.SetRide((uint)data.RideSkinGrano);
        UIDisplaySys.SetOutline(isPerfectPet);
        UIDisplaySys.SetHalo(data.roleHole);

        SetRaycastPadding();
    }
    public void SetPetData(PetData data)
    {
        string matPath = "";
        var isPerfectPet = EntityFactory.GetAniMatConfig(data, out matPath);

        UIDisplaySys.SetCharacter((uint)data.data.AnimationDataID, 0, 0, matPath);
        UIDisplaySys.SetOutline(isPerfectPet);
        UIDisplaySys.SetHalo(data.data.Halo);

        SetRaycastPadding();
    }
    public void SetData(int animationId,bool isPerfectPet = false,int halo = -1)
    {
        UIDisplaySys.SetCharacter((uint)animationId, 0, 0, "");
        UIDisplaySys.SetOutline(isPerfectPet);
        UIDisplaySys.SetHalo(halo);

        SetRaycastPadding();
    }

    public void SetRoleData(int animationId, string mat = "", int halo = -1)
    {
        UIDisplaySys.SetCharacter((uint)animationId, 0, 0, mat);
        // The outline is turned on exactly when a material path is given.
        UIDisplaySys.SetOutline(!string.IsNullOrEmpty(mat));
        UIDisplaySys.SetHalo(halo);

        SetRaycastPadding();
    }
    public void SetPlayerInfoData(Proto_PlayerInfo info)
    {
        UIDisplaySys.SetCharacter((uint)info.Grano, 0, 0, "");
        mCharacterUINodes.txtCharacterName.text = info.Name;

        SetRaycastPadding();
    }
    private void onDisplayChange()
    {
        var localPosition = mCharacterUINodes.hudRoot.localPosition;
        // HUD height is display height times collector scale plus the offset: height 200, scale
        // 0.8 and offset 30 give y = 190.
        localPosition.y = UIDisplaySys.GetHeight() * characterRootScale.y + hudOffsetY;
        mCharacterUINodes.hudRoot.localPosition = localPosition;
    }

    private void showName(string name, Color color)
    {
        if (mCharacterUINodes.txtCharacterName == null)
        {
            return;
        }
        mCharacterUINodes.txtCharacterName.text = name;
        mCharacterUINodes.txtCharacterName.color = color;
    }

    private void showBadge(int badgeNo)
    {
        if (mCharacterUINodes.imgBadge == null)
        {
            return;
        }
        // Badge numbers of zero or below hide the image instead of loading a sprite.
        if (badgeNo > 0)
        {
            mCharacterUINodes.imgBadge.gameObject.SetActive(true);
            var spritePath = string.Format("assets/res/art/ui/atlastex/family/img_{0}.png", badgeNo);
            mCharacterUINodes.imgBadge.LoadSpriteFromProject(spritePath, null, false, true);
        }
        else
        {
            mCharacterUINodes.imgBadge.gameObject.SetActive(false);
        }
    }

    private void showTitle(string text,int ID)
    {
        if (mCharacterUINodes.imgTitleBg == null || mCharacterUINodes.txtTitleName == null)
        {
            return;
        }
        // A switch value of 1 or below hides both the picture and the text title.
        if (GameConfig.systemConfig.displayNameSwitch <= 1)
        {
            mCharacterUINodes.imgTitleBg.gameObject.SetActive(false);
            mCharacterUINodes.txtTitleName.gameObject.SetActive(false);
            return;
        }

        var titleConfigMap = Manager<ConfigManager>.Instance.GetTbTitleMapConfig().DataMap;
        // A positive ID selects the configured title; zero or below shows the plain text passed
        // in.
        if (ID > 0)
        {
            if (titleConfigMap.TryGetValue(ID, out var value))
            {
                // A true IsPicOrTxet shows the picture title at its native size; otherwise the
                // text is shown wrapped in a rich-text color tag taken from the config.
                if (value.IsPicOrTxet)
                {
                    mCharacterUINodes.imgTitleBg.gameObject.SetActive(true);
                    mCharacterUINodes.imgTitleBg.LoadSpriteFromProject("assets/res/art/ui/atlastex/title/" + value.IconName + ".png", null, false, true).SetNativeSize(true);
                    mCharacterUINodes.txtTitleName.gameObject.SetActive(false);
                }
                else
                {
                    mCharacterUINodes.imgTitleBg.gameObject.SetActive(false);
                    mCharacterUINodes.txtTitleName.gameObject.SetActive(true);
                    mCharacterUINodes.txtTitleName.text = "<color=" + value.Color + ">" + value.TextName + "</color>";

                }
            }
            else
            {
                // An ID that is not in the title table hides both title forms.
                mCharacterUINodes.imgTitleBg.gameObject.SetActive(false);
                mCharacterUINodes.txtTitleName.gameObject.SetActive(false);
            }
        }
        else
        {
            mCharacterUINodes.imgTitleBg.gameObject.SetActive(false);
            mCharacterUINodes.txtTitleName.gameObject.SetActive(true);
            mCharacterUINodes.txtTitleName.text = text;
        }
    }
    private void SetTitleBackPos()
    {
        if (mCharacterUINodes.imgTitleBg == null || mCharacterUINodes.txtTitleName == null || mCharacterUINodes.titlePos == null)
            return;
        // Keeps titlePos.x, sets its y to 28, then sets the name's y to 5.
        mCharacterUINodes.titlePos.localPosition = new Vector2(mCharacterUINodes.titlePos.localPosition.x, 28);
        SetNamePos();
    }
    private void SetNamePos()
    {
        if (mCharacterUINodes.txtCharacterName != null && mCharacterUINodes.namePos != null)
        {
            mCharacterUINodes.namePos.localPosition = new Vector2(mCharacterUINodes.namePos.localPosition.x, 5);
        }
    }

    private void SetRaycastPadding()
    {
        // The padding is computed later through Timer with 1f; the id is kept so that OnDestroy
        // can cancel it.
        m_timerId = Timer.AddTimeInvoke(1f, OnFrameInvokeCallback);
    }

    private void OnFrameInvokeCallback()
    {
        if (mCharacterUINodes.uiCharacterDisplay != null && mCharacterUINodes.uiCharacterDisplay.m_Img_Character != null)
        {
            var m_Img_Character = mCharacterUINodes.uiCharacterDisplay.m_Img_Character;
            float left, right, top, down;
            float raycastLeft = 0, raycastRight = 0, raycastTop = 0, raycastDown = 0;
            // Each extent is the distance from the pivot to one edge: a width of 400 with pivot x
            // 0.5 gives left = right = 200.
            left = m_Img_Character.rectTransform.sizeDelta.x * m_Img_Character.rectTransform.pivot.x;
            right = m_Img_Character.rectTransform.sizeDelta.x * (1 - m_Img_Character.rectTransform.pivot.x);
            down = m_Img_Character.rectTransform.sizeDelta.y * m_Img_Character.rectTransform.pivot.y;
            top = m_Img_Character.rectTransform.sizeDelta.y * (1 - m_Img_Character.rectTransform.pivot.y);
            // Padding is the part of an extent beyond its share of the max box: left 200 against
            // 200 × 0.5 = 100 gives 100 of padding, and an extent within its share gets 0.
            if (left > MaxSizeOffsetX * m_Img_Character.rectTransform.pivot.x)
            {
                raycastLeft = left - MaxSizeOffsetX * m_Img_Character.rectTransform.pivot.x;
            }
            if (right > MaxSizeOffsetX * (1 - m_Img_Character.rectTransform.pivot.x))
            {
                raycastRight = right - MaxSizeOffsetX * (1 - m_Img_Character.rectTransform.pivot.x);
            }
            if (down > MaxSizeOffsetY * m_Img_Character.rectTransform.pivot.y)
            {
                raycastTop = down - MaxSizeOffsetY * m_Img_Character.rectTransform.pivot.y;
            }
            if (top > MaxSizeOffsetY * (1 - m_Img_Character.rectTransform.pivot.y))
            {
                raycastDown = top - MaxSizeOffsetY * (1 - m_Img_Character.rectTransform.pivot.y);
            }

            // Unity orders raycastPadding as left, bottom, right, top, and positive values shrink
            // the hit area; the second value is lowered by 50 and the fourth raised by 50.
            mCharacterUINodes.uiCharacterDisplay.m_Img_Character.raycastPadding = new Vector4(raycastLeft, raycastDown - 50, raycastRight, raycastTop + 50);
        }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Unsubscribes under the same hudRoot check the constructor used to subscribe.
        if (mCharacterUINodes.hudRoot != null)
        {
            UIDisplaySys.OnCharacterChange -= onDisplayChange;
            UIDisplaySys.OnRideChange -= onDisplayChange;
        }

        mCharacterUINodes.Destroy();

        haloSys = null;
        UIDisplaySys = null;
        // Zero means no timer was ever started.
        if(m_timerId != 0)
        {
            Timer.KillInvoke(m_timerId);
        }
    }

}
