/*
 * Shows a pet's level, its exp, HP and MP bars, and two tabbed stat pages (base and advanced) that
 * are switched by two toggles. InitGeneralObjects binds the prefab references by index, then
 * OnInit hooks both toggles to RefreshUi and selects the first tab. SetData writes every stat from
 * PetData and reapplies the tab visibility. SetMutationData switches to the advanced tab and runs
 * four DOTween count-ups on the critical, counter, hit-rate and avoid texts; each one ends by
 * writing the real value from the mutation message. The tweens are kept in fields so that a later
 * mutation can pause earlier ones, and clearing can kill them before the text references are
 * dropped.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class Com_PetAttribute : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petattribute.prefab";
    public ReferenceCollector collector;
    public Com_GreenBatEpx m_Com_GreenBatEpx;
    public Com_RedBat m_Com_RedBat;
    public Com_BlueBat m_Com_BlueBat;
    public TextMeshProUGUI m_Txt_Level;
    public GameObject m_Obj_Base;
    public GameObject m_Obj_BaseInfo;
    public TextMeshProUGUI m_Txt_Hp;
    public TextMeshProUGUI m_Txt_Mp;
    public TextMeshProUGUI m_Txt_AttackPower;
    public TextMeshProUGUI m_Txt_Vital;
    public TextMeshProUGUI m_Txt_DefencPower;
    public TextMeshProUGUI m_Txt_Atk;
    public TextMeshProUGUI m_Txt_Agility;
    public TextMeshProUGUI m_Txt_Def;
    public TextMeshProUGUI m_Txt_MagicPower;
    public TextMeshProUGUI m_Txt_Quick;
    public TextMeshProUGUI m_Txt_Recovety;
    public TextMeshProUGUI m_Txt_Magic;
    public GameObject m_Obj_Advanced;
    public TextMeshProUGUI m_Txt_Critical;
    public TextMeshProUGUI m_Txt_Counter;
    public TextMeshProUGUI m_Txt_HitRate;
    public TextMeshProUGUI m_Txt_Avoid;
    public TextMeshProUGUI m_Txt_Poison;
    public TextMeshProUGUI m_Txt_Sleep;
    public TextMeshProUGUI m_Txt_Stone;
    public TextMeshProUGUI m_Txt_Drunk;
    public TextMeshProUGUI m_Txt_Confusion;
    public TextMeshProUGUI m_Txt_Amnesia;
    public CustomToggle m_Tog_Select1;
    public CustomToggle m_Tog_Select2;
    public Com_PetAttrStatus m_Com_PetAttrStatus;

    /// <summary>
    /// One tween per animated field, in this order: critical, counter, hit rate, avoid.
    /// </summary>
    private Tweener tweener1;
    private Tweener tweener2;
    private Tweener tweener3;
    private Tweener tweener4;
    private void OnInit()
    {
        // The bool argument is ignored. RefreshUi reads the state of both toggles itself.
        m_Tog_Select1.onValueChanged.AddListener((bool ison) => { RefreshUi(); });
        m_Tog_Select2.onValueChanged.AddListener((bool ison) => { RefreshUi(); });

        // Makes the base page the default tab after init.
        m_Tog_Select1.IsOn = true;
    }
    /// <summary>
    /// Kills any live tween so its setter or OnComplete cannot write to a text field after
    /// ClearGeneralObjects has nulled it. This is why ClearGeneralObjects calls OnClear first.
    /// </summary>
    private void OnClear()
    {
        if (tweener1 != null)
        {
            tweener1.Kill();
            tweener1 = null;
        }
        if (tweener2 != null)
        {
            tweener2.Kill();
            tweener2 = null;
        }
        if (tweener3 != null)
        {
            tweener3.Kill();
            tweener3 = null;
        }
        if (tweener4 != null)
        {
            tweener4.Kill();
            tweener4 = null;
        }
    }
    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
        {
            InitGeneralObjects(com);
        }
    }
    /// <summary>
    /// Indices 0–31 must follow the prefab's ReferenceCollector order. Sub-components get their
    /// ExportUI entries, and plain widgets are cast with `as`, which yields null on a type
    /// mismatch.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] objs = collector.ReferenceMap;
        m_Com_GreenBatEpx = new Com_GreenBatEpx();
        m_Com_GreenBatEpx.InitGeneralObjects(objs[(0)] as ExportUI);
        m_Com_RedBat = new Com_RedBat();
        m_Com_RedBat.InitGeneralObjects(objs[(1)] as ExportUI);
        m_Com_BlueBat = new Com_BlueBat();
        m_Com_BlueBat.InitGeneralObjects(objs[(2)] as ExportUI);
        m_Txt_Level = objs[(3)] as TextMeshProUGUI;
        m_Obj_Base = objs[(4)] as GameObject;
        m_Obj_BaseInfo = objs[(5)] as GameObject;
        m_Txt_Hp = objs[(6)] as TextMeshProUGUI;
        m_Txt_Mp = objs[(7)] as TextMeshProUGUI;
        m_Txt_AttackPower = objs[(8)] as TextMeshProUGUI;
        m_Txt_Vital = objs[(9)] as TextMeshProUGUI;
        m_Txt_DefencPower = objs[(10)] as TextMeshProUGUI;
        m_Txt_Atk = objs[(11)] as TextMeshProUGUI;
        m_Txt_Agility = objs[(12)] as TextMeshProUGUI;
        m_Txt_Def = objs[(13)] as TextMeshProUGUI;
        m_Txt_MagicPower = objs[(14)] as TextMeshProUGUI;
        m_Txt_Quick = objs[(15)] as TextMeshProUGUI;
        m_Txt_Recovety = objs[(16)] as TextMeshProUGUI;
        m_Txt_Magic = objs[(17)] as TextMeshProUGUI;
        m_Obj_Advanced = objs[(18)] as GameObject;
        m_Txt_Critical = objs[(19)] as TextMeshProUGUI;
        m_Txt_Counter = objs[(20)] as TextMeshProUGUI;
        m_Txt_HitRate = objs[(21)] as TextMeshProUGUI;
        m_Txt_Avoid = objs[(22)] as TextMeshProUGUI;
        m_Txt_Poison = objs[(23)] as TextMeshProUGUI;
        m_Txt_Sleep = objs[(24)] as TextMeshProUGUI;
        m_Txt_Stone = objs[(25)] as TextMeshProUGUI;
        m_Txt_Drunk = objs[(26)] as TextMeshProUGUI;
        m_Txt_Confusion = objs[(27)] as TextMeshProUGUI;
        m_Txt_Amnesia = objs[(28)] as TextMeshProUGUI;
        m_Tog_Select1 = objs[(29)] as CustomToggle;
        m_Tog_Select2 = objs[(30)] as CustomToggle;
        m_Com_PetAttrStatus = new Com_PetAttrStatus();
        m_Com_PetAttrStatus.InitGeneralObjects(objs[(31)] as ExportUI);
        OnInit();
    }
    /// <summary>
    /// Tweens are stopped first, then the nested components are cleared and every reference is
    /// dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_GreenBatEpx.ClearGeneralObjects();
        m_Com_GreenBatEpx = null;
        m_Com_RedBat.ClearGeneralObjects();
        m_Com_RedBat = null;
        m_Com_BlueBat.ClearGeneralObjects();
        m_Com_BlueBat = null;
        m_Txt_Level = null;
        m_Obj_Base = null;
        m_Obj_BaseInfo = null;
        m_Txt_Hp = null;
        m_Txt_Mp = null;
        m_Txt_AttackPower = null;
        m_Txt_Vital = null;
        m_Txt_DefencPower = null;
        m_Txt_Atk = null;
        m_Txt_Agility = null;
        m_Txt_Def = null;
        m_Txt_MagicPower = null;
        m_Txt_Quick = null;
        m_Txt_Recovety = null;
        m_Txt_Magic = null;
        m_Obj_Advanced = null;
        m_Txt_Critical = null;
        m_Txt_Counter = null;
        m_Txt_HitRate = null;
        m_Txt_Avoid = null;
        m_Txt_Poison = null;
        m_Txt_Sleep = null;
        m_Txt_Stone = null;
        m_Txt_Drunk = null;
        m_Txt_Confusion = null;
        m_Txt_Amnesia = null;
        m_Tog_Select1 = null;
        m_Tog_Select2 = null;
        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;
    }
    /// <summary>
    /// When toggle 1 is on, the base page shows, even if toggle 2 is also on. When neither toggle
    /// is on, nothing changes.
    /// </summary>
    private void RefreshUi()
    {
        if (m_Tog_Select1.isOn)
        {
            m_Obj_BaseInfo.SetActive(true);
            m_Obj_Advanced.SetActive(false);
        }
        else if (m_Tog_Select2.isOn)
        {
            m_Obj_BaseInfo.SetActive(false);
            m_Obj_Advanced.SetActive(true);
        }
    }
    /// <summary>
    /// Level is shown as "LV.n" and the three bars receive current/max pairs. Atk, Def, Quick,
    /// Vital and Magic are shown divided by 100, so 1500 appears as 15. The other stats are shown
    /// unchanged.
    /// </summary>
    public void SetData(PetData info)
    {
        m_Txt_Level.text = string.Format("LV.{0}", info.data.Level);
        m_Com_GreenBatEpx.SetData(info.data.Exp, info.data.MaxExp);
        m_Com_RedBat.SetData(info.data.Hp, info.data.MaxHp);
        m_Com_BlueBat.SetData(info.data.Mp, info.data.MaxMp);

        m_Txt_Atk.text = (info.data.Atk / 100).ToString();
        m_Txt_AttackPower.text = info.data.AttackPower.ToString();
        m_Txt_Def.text = (info.data.Def / 100).ToString();
        m_Txt_DefencPower.text = info.data.DefencePower.ToString();
        m_Txt_Quick.text = (info.data.Quick / 100).ToString();
        m_Txt_Agility.text = info.data.Agility.ToString();
        m_Txt_Vital.text = (info.data.Vital / 100).ToString();
        m_Txt_Recovety.text = info.data.Recovery.ToString();
        m_Txt_Magic.text = (info.data.Magic / 100).ToString();
        m_Txt_MagicPower.text = info.data.MagicPower.ToString();
        m_Txt_Critical.text = info.data.ModCritical.ToString();
        m_Txt_Counter.text = info.data.ModCounter.ToString();
        m_Txt_HitRate.text = info.data.ModHitRate.ToString();
        m_Txt_Avoid.text = info.data.ModAvoid.ToString();
        m_Txt_Poison.text = info.data.Poison.ToString();
        m_Txt_Sleep.text = info.data.Sleep.ToString();
        m_Txt_Stone.text = info.data.Stone.ToString();
        m_Txt_Drunk.text = info.data.Drunk.ToString();
        m_Txt_Confusion.text = info.data.Confusion.ToString();
        m_Txt_Amnesia.text = info.data.Amnesia.ToString();
        // Reapplies tab visibility after the values are filled, so the page that matches the
        // toggles is the one shown.
        RefreshUi();

    }
    /// <summary>
    /// Earlier tweens are paused rather than killed, so their OnComplete does not fire over the new
    /// animation. The field is then reassigned to the new tween.
    /// </summary>
    public void SetMutationData(Proto_SC_PetMutation info)
    {
        if (tweener1 != null)
        {
            tweener1.Pause();
        }
        if (tweener2 != null)
        {
            tweener2.Pause();
        }
        if (tweener3 != null)
        {
            tweener3.Pause();
        }
        if (tweener4 != null)
        {
            tweener4.Pause();
        }
        // Selects the advanced tab so the animated fields are the ones on screen.
        m_Tog_Select2.IsOn = true;
        // The text is set to "0" at once, so the starting value shows before the first tween
        // update.
        m_Txt_Critical.text = "0";
        // The getter always returns 0 and the end value is fixed at 10, so the text counts 0→10
        // over 2 seconds with OutQuad easing whatever the real value is. The real info.Critical
        // appears only in OnComplete. The other three tweens follow the same pattern.
        tweener1 = DOTween.To(() => { return 0; }, (x) => { m_Txt_Critical.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            m_Txt_Critical.text = info.Critical.ToString();
        });
        m_Txt_Counter.text = "0";
        // Same count-up as above; on completion the counter text becomes info.Counter.
        tweener2 = DOTween.To(() => { return 0; }, (x) => { m_Txt_Counter.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            m_Txt_Counter.text = info.Counter.ToString();
        });
        m_Txt_HitRate.text = "0";
        // Same count-up; on completion the hit-rate text becomes info.Hitrate.
        tweener3 = DOTween.To(() => { return 0; }, (x) => { m_Txt_HitRate.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            m_Txt_HitRate.text = info.Hitrate.ToString();
        });
        m_Txt_Avoid.text = "0";
        // Same count-up; on completion the avoid text becomes info.Avoid.
        tweener4 = DOTween.To(() => { return 0; }, (x) => { m_Txt_Avoid.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            m_Txt_Avoid.text = info.Avoid.ToString();
        });
    }
}
