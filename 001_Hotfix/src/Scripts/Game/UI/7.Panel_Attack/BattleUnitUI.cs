/*
 * Drives the world-space panel above one battle unit: level, name colour, HP/MP bars and text,
 * four-element rings, a selection pointer, a skill-name popup and turn markers. SetData classifies
 * the unit as the player, the player's pet or an enemy from the battle mode and slot indices, then
 * fills every display. It calls SetMaxHp/SetMaxMp before SetHp/SetMp because the text uses the
 * stored maximum. Most values are written to both a normal and a "max" copy of each widget.
 * Selection is shared through BattleDataHolder.LastUnit so only one unit shows the pointer at a
 * time.
 */
using System;
using System.Linq;
using PathologicalGames;
using DG.Tweening;
using cfg.Item;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class BattleUnitUI : EntityUIBase
{
    public Slider hpSlider;
    public Slider mpSlider;
    public Slider enemeyHpSlider;
    public Slider maxhpSlider;
    public Slider maxmpSlider;
    public Slider maxenemeyHpSlider;
    public GameObject max1Obj;
    public GameObject max2Obj;
    public GameObject min1Obj;
    public GameObject min2Obj;
    public TextMeshProUGUI playerHp;
    public TextMeshProUGUI playerMp;
    public TextMeshProUGUI enemeyHp;
    public GameObject playerArea;
    public GameObject enemyArea;
    public TextMeshProUGUI m_Level1;
    public TextMeshProUGUI m_Level2;
    public TextMeshProUGUI m_maxLevel1;
    public TextMeshProUGUI m_maxLevel2;
    public Image PlayerFire;
    public Image PlayerLand;
    public Image PlayerWater;
    public Image PlayerWind;
    public Image EnemyFire;
    public Image EnemyLand;
    public Image EnemyWater;
    public Image EnemyWind;
    public Image maxPlayerFire;
    public Image maxPlayerLand;
    public Image maxPlayerWater;
    public Image maxPlayerWind;
    public Image maxEnemyFire;
    public Image maxEnemyLand;
    public Image maxEnemyWater;
    public Image maxEnemyWind;

    public GameObject m_Obj_Round;
    public GameObject m_Obj_Round1;
    public GameObject m_Obj_Round2;

    public Image battleIndeximg;
    
    /// <summary>
    /// Text and outline colour pairs that SetData picks according to the unit's classification.
    /// </summary>
    Color playerNameColor = new Color32(54,253,255,255);
    Color otherNameColor = Color.white;
    Color playerOutLineColor = new Color32(12,76,88,255);
    Color emenyNameColor = new Color32(255,89,45,255);
    Color emenyOutLineColor = new Color32(67,13,0,255);

    #region SelectRolerUI
    [SerializeField]
    Image SelectPointer;
    [SerializeField]
    GameObject skillNameBack;
    [SerializeField]
    TextMeshProUGUI skillNameText;

    public FrameItem FrameItem;
    #endregion

    /// <summary>
    /// 是否使用过骑宠效果
    /// </summary>
    public bool hasRidePet { get; private set; }

    /// <summary>
    /// Set only by SetData; SetSliderEnabled reads isEmeny, so SetData must run first.
    /// </summary>
    public bool isPlayer { get; private set; }
    public bool isPlayerPet { get; private set; }
    public bool isEmeny { get; private set; }
    /// <summary>
    /// 是否有第二个行动人士
    /// </summary>
    [HideInInspector]
    public bool HasSecondAction
    {
        get; set;
    }

    /// <summary>
    /// Looping pointer tween started by SelectRole, kept so that deselecting and OnDestroy can kill
    /// it.
    /// </summary>
    DG.Tweening.Tween m_SelectTween;

    public void ShowSkillName(string skill)
    {
        // Any running colour tween on the background is killed and its colour reset to white, so a
        // repeat call starts fully visible; the popup is hidden after 1 second.
        var img = skillNameBack.transform.Find("bg").GetComponent<Image>();
        skillNameText.text = skill;
        img.DOKill();
        img.color = Color.white;
        skillNameBack.SetActive(true);
        CommonUtils.DelaySecondDoAction(1f, () =>
        {
            img.DOColor(Color.clear, 0.5f);
            skillNameBack.SetActive(false);
        });
    }

    public Slider LongPressAnimation;

    public Image PetMutation;

    int maxHpValue;
    int maxMpValue;
    public BattleUnitUI SetHp(int hp, bool isShowHp)
    {
        // The value goes to the player and enemy bars and their max copies. The text uses
        // maxHpValue, so SetMaxHp must come first: SetMaxHp(500) then SetHp(320, true) shows
        // "320/500".
        hpSlider.value = enemeyHpSlider.value = hp;
        maxhpSlider.value = maxenemeyHpSlider.value = hp;
        if (isShowHp)
        {
            playerHp.text = enemeyHp.text = $"{hp}/{maxHpValue}";
        }
        else
        {
            // Text is blanked for units not on the viewer's side, since SetData passes
            // IsPlayerSide here.
            playerHp.text = enemeyHp.text = "";
        }
        return this;
    }

    public BattleUnitUI SetMaxHp(int maxHp)
    {
        hpSlider.maxValue = enemeyHpSlider.maxValue = maxHp;
        maxhpSlider.maxValue = maxenemeyHpSlider.maxValue = maxHp;
        maxHpValue = maxHp;
        return this;
    }

    public BattleUnitUI SetMp(int mp, bool isShowMp)
    {
        // MP has only the player bar and its max copy; no enemy MP is shown.
        mpSlider.value = mp;
        maxmpSlider.value = mp;
        if (isShowMp)
        {
            playerMp.text = $"{mp}/{maxMpValue}";
        }
        else
        {
            playerMp.text = "";
        }
        return this;
    }

    public BattleUnitUI SetMaxMp(int maxMp)
    {
        mpSlider.maxValue = maxMp;
        maxmpSlider.maxValue = maxMp;
        maxMpValue = maxMp;
        return this;
    }

    /// <summary>
    /// 设置数值显示
    /// </summary>
    /// <param name="enabled"></param>
    /// <returns></returns>
    public BattleUnitUI SetSliderEnabled(bool enabled)
    {   
        // At most one area shows: the enemy area for enemies, the player area otherwise, and
        // neither when disabled.
        playerArea.SetActive(enabled&&!isEmeny);
        enemyArea.gameObject.SetActive(enabled&&isEmeny);
        return this;
    }
        /// <summary>
    /// 设置选中人物属性
    /// </summary>
    /// <param name="fire"></param>
    /// <param name="land"></param>
    /// <param name="water"></param>
    /// <param name="wind"></param>
    public void SetPlayerAttr(int fire, int land, int water, int wind)
    {
        // All eight rings are cleared first, so an element that is now 0 does not keep its old
        // fill.
        maxPlayerFire.fillAmount = 0;
        maxPlayerLand.fillAmount = 0;
        maxPlayerWater.fillAmount = 0;
        maxPlayerWind.fillAmount = 0;
        PlayerFire.fillAmount = 0;
        PlayerLand.fillAmount = 0;
        PlayerWater.fillAmount = 0;
        PlayerWind.fillAmount = 0;

        // The elements are drawn as consecutive arcs of one ring: each fill is value/100, and each
        // later arc is rotated by the degrees used so far. With fire 30 and land 20, fire fills
        // 0.3 (108°) and land fills 0.2 rotated −108° so it starts where fire ends; water would
        // then start at −180°.
        float offer = 0;
        if (fire > 0)
        {
            maxPlayerFire.fillAmount = PlayerFire.fillAmount = fire / 100f;
            offer += PlayerFire.fillAmount * 360;
        }
        if (land > 0)
        {
            maxPlayerLand.fillAmount = PlayerLand.fillAmount = land / 100f;
            maxPlayerLand.transform.localRotation = PlayerLand.transform.localRotation = Quaternion.Euler(0, 0, -offer);
            offer += PlayerLand.fillAmount * 360;
        }
        if (water > 0)
        {
            maxPlayerWater.fillAmount = PlayerWater.fillAmount = water / 100f;
            maxPlayerWater.transform.localRotation = PlayerWater.transform.localRotation = Quaternion.Euler(0, 0, -offer);
            offer += PlayerWater.fillAmount * 360;
        }
        if (wind > 0)
        {
            maxPlayerWind.fillAmount = PlayerWind.fillAmount = wind / 100f;
            maxPlayerWind.transform.localRotation = PlayerWind.transform.localRotation = Quaternion.Euler(0, 0, -offer);
        }
    }

    /// <summary>
    /// 设置敌方人物属性
    /// </summary>
    /// <param name="fire"></param>
    /// <param name="land"></param>
    /// <param name="water"></param>
    /// <param name="wind"></param>
    public void SetEnemeyAttr(int fire, int land, int water, int wind)
    {
        // Same arc layout as SetPlayerAttr, applied to the enemy rings.
        EnemyFire.fillAmount = 0;
        EnemyLand.fillAmount = 0;
        EnemyWater.fillAmount = 0;
        EnemyWind.fillAmount = 0;
        maxEnemyFire.fillAmount = 0;
        maxEnemyLand.fillAmount = 0;
        maxEnemyWater.fillAmount = 0;
        maxEnemyWind.fillAmount = 0;

        float offer = 0;
        if (fire > 0)
        {
            maxEnemyFire.fillAmount = EnemyFire.fillAmount = fire / 100f;
            offer += EnemyFire.fillAmount * 360;
        }
        if (land > 0)
        {
            maxEnemyLand.fillAmount = EnemyLand.fillAmount = land / 100f;
            maxEnemyLand.transform.localRotation = EnemyLand.transform.localRotation = Quaternion.Euler(0, 0, -offer);
            offer += EnemyLand.fillAmount * 360;
        }
        if (water > 0)
        {
            maxEnemyWater.fillAmount = EnemyWater.fillAmount = water / 100f;
            maxEnemyWater.transform.localRotation = EnemyWater.transform.localRotation = Quaternion.Euler(0, 0, -offer);
            offer += EnemyWater.fillAmount * 360;
        }
        if (wind > 0)
        {
            maxEnemyWind.fillAmount = EnemyWind.fillAmount = wind / 100f;
            maxEnemyWind.transform.localRotation = EnemyWind.transform.localRotation = Quaternion.Euler(0, 0, -offer);
        }
    }

    public void hideBattleMore()
    {
        // Shows the index image only for units marked with a second action; showBattleMore always
        // hides it.
        if (HasSecondAction)
        {
            battleIndeximg.gameObject.SetActive(true);
        }
    }
    public void showBattleMore()
    {
        battleIndeximg.gameObject.SetActive(false);
    }

    public void SelectRole(bool selected)
    {
        // Selecting first deselects the previous unit, so only one pointer tween runs. In auto
        // battle no unit becomes LastUnit and nothing is shown.
        if (selected)
        {
            if (BattleDataHolder.LastUnit != null)
            {
                BattleDataHolder.LastUnit.SelectRole(false);
            }
            if (Manager<BattleManager>.Instance.IsAutoBattle == false)
            {
                BattleDataHolder.LastUnit = this;

                var data = PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount);
                if (data != null)
                {
                    // With battlePetID -1 the marker is Round2 once the player's action has ended
                    // and Round1 before that; with a battle pet set, or with no player data, the
                    // plain Round marker shows.
                    if (data.battlePetID == -1)
                    {
                        if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                        {
                            m_Obj_Round.gameObject.SetActive(false);
                            m_Obj_Round1.gameObject.SetActive(false);
                            m_Obj_Round2.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_Obj_Round.gameObject.SetActive(false);
                            m_Obj_Round1.gameObject.SetActive(true);
                            m_Obj_Round2.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        m_Obj_Round.gameObject.SetActive(true);
                        m_Obj_Round1.gameObject.SetActive(false);
                        m_Obj_Round2.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_Obj_Round.gameObject.SetActive(true);
                    m_Obj_Round1.gameObject.SetActive(false);
                    m_Obj_Round2.gameObject.SetActive(false);
                }

                // The pointer is reset to y 97.3 and bobs to 90.2 and back, 0.8 s each way, until
                // it is deselected.
                SelectPointer.gameObject.SetActive(true);
                SelectPointer.rectTransform.anchoredPosition = new Vector2(0f, 97.3f);
                m_SelectTween = SelectPointer.rectTransform.DOAnchorPosY(90.2f, 0.8f).SetEase(Ease.InSine).SetLoops(-1, LoopType.Yoyo);
            }

        }
        else
        {
            // The tween is killed before hiding so the endless loop does not keep running on an
            // inactive pointer.
            m_SelectTween?.Kill();
            m_SelectTween = null;
            SelectPointer.transform.localScale = Vector3.one;
            SelectPointer.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 设置战斗角色自身显示状态
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public BattleUnitUI SetData(BattleRole role)
    {
        var data = role.RoleData;
        isPlayerPet = false;
        isPlayer = false;
        isEmeny = false;
        // In watch mode side 0 is the watched team, where an index below 5 is a player and any
        // other index a pet; every other side is enemy.
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH)
        {
            if (role.Side == 0)
            {
                if (data.Char.Index < 5)
                {
                    isPlayer = true;
                }
                else
                {
                    isPlayerPet = true;
                }
            }
            else
            {
                isEmeny = true;
            }
        }
        else
        {
            //id小的先进战斗
            var firstAccount = "";
            // Each account's slot index is compared with this unit's index. An equal index means
            // the player, and a pet sits five slots away: account 2 has pet 7, account 7 has pet
            // 2, account 12 has pet 17, and the last branch covers any other index 5 below. The
            // first key the enumeration yields is kept for the side test.
            foreach (var item in BattleRoleContainer.AccountIndexDic)
            {
                if (string.IsNullOrEmpty(firstAccount))
                {
                    firstAccount = item.Key;
                }
                if (item.Value == data.Char.Index)
                {
                    isPlayer = true;
                }
                else if (item.Value < 5 && item.Value + 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
                else if (item.Value >= 5 && item.Value < 10 && item.Value - 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
                else if (item.Value >= 10 && item.Value < 15 && item.Value + 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
                else if (item.Value - 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
            }
            var dicIndex = 0;
            BattleRoleContainer.AccountIndexDic.TryGetValue(firstAccount, out dicIndex);
            // Enemies sit on the other half from the first account: if its index is below 10,
            // units 10 and up are enemies, otherwise units below 10. With no accounts, dicIndex
            // stays 0.
            isEmeny = dicIndex < 10 ? data.Char.Index >= 10 : data.Char.Index < 10;
        }

        m_Level1.text = data.Char.Level.ToString();
        m_Level2.text = data.Char.Level.ToString();
        m_maxLevel1.text = data.Char.Level.ToString();
        m_maxLevel2.text = data.Char.Level.ToString();
        SetName(data.Char.Name);
        SetMaxHp(data.Char.MaxHp);
        // HP and MP numbers show only for units on the player's side; the maxima are set first
        // because the text uses them.
        SetHp(data.Char.Hp, Manager<BattleManager>.Instance.IsPlayerSide(role.Side));
        SetMaxMp(data.Char.MaxMp);
        SetMp(data.Char.Mp, Manager<BattleManager>.Instance.IsPlayerSide(role.Side));
        // The same element values feed both ring sets; SetSliderEnabled decides which area is
        // visible.
        SetPlayerAttr(data.Char.Fire, data.Char.Earth, data.Char.Water, data.Char.Wind);
        SetEnemeyAttr(data.Char.Fire, data.Char.Earth, data.Char.Water, data.Char.Wind);
        // Own units and pets are cyan. Enemies are orange with a dark outline, or red when
        // LevelOneFlag is set. Other units are white, or likewise red.
        if (isPlayer || isPlayerPet)
        {
            SetNameColor(playerNameColor, playerOutLineColor);
        }
        else if (isEmeny)
        {
            if (data.LevelOneFlag)
            {
                SetNameColor(Color.red, playerOutLineColor);
            }
            else
            {
                SetNameColor(emenyNameColor, emenyOutLineColor);
            }
        }
        else
        {
            if (data.LevelOneFlag)
            {
                SetNameColor(Color.red, playerOutLineColor);
            }
            else
            {
                SetNameColor(otherNameColor, playerOutLineColor);

            }
        }

        return this;
    }

    public BattleUnitUI GenerateIcon(uint mapSpriteID, bool animated = false, float duration = 0.6f, Vector3 offset = default)
    {
        // The icon is a separate pooled sprite at this unit's position plus offset, not a child of
        // the panel, and it goes back to the pool after duration seconds.
        var entityTransform = EntityFactory.CreateSimpleEntity(mapSpriteID,transform.position+offset);
        if (animated)
        {
            // Animated icons hop 0.2 up and back down in two legs of 0.167 s.
            entityTransform.DOMoveY(0.2f, 0.167f)
                .SetRelative()
                .SetLoops(2, LoopType.Yoyo);
        }
     
        CommonUtils.DelaySecondDoAction(duration, () =>
        {
            EntityFactory.Despawn(entityTransform);
        });
        return this;
    }

    protected override void OnDestroy()
    {
        // Kills the selection tween so it cannot keep running on a destroyed pointer.
        base.OnDestroy();
        m_SelectTween?.Kill();
        m_SelectTween = null;
    }
}
