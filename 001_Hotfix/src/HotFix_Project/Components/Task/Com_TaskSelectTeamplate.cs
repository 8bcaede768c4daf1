/*
 * One selectable enemy pet card in the pet-choice list. InitGeneralObjects builds the nested race
 * and animator components from slots 0 and 1 and takes the select button from slot 2. OnInit then
 * hooks the button and creates a UICharacterEntity on the animator's displayer. SetData looks the
 * pet id up in PetManager's enemy table, shows its tribe and model, and keeps the id so a click
 * can pass it to the stored callback. ClearGeneralObjects runs OnClear first, so the character
 * entity is destroyed while the nested components still exist.
 */
using cfg;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Com_TaskSelectTeamplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_taskselectteamplate.prefab";
    public ReferenceCollector collector;
    public Com_Race m_Com_Race;
    public Com_PetAnimator m_Com_PetAnimator;
    public CustomButton m_Btn_Select;
    private System.Action<int> m_action;
    private int petID;
    private UICharacterEntity mPetEntity;

    private void OnInit()
    {
        m_Btn_Select.onClick.AddListener(OnClickSelectCallback);
        // The entity is built from m_Com_PetAnimator, so OnInit has to run after that component
        // has been initialised, as InitGeneralObjects does.
        mPetEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
    }

    private void OnClear()
    {
        m_action = null;
        mPetEntity.Destroy();
        mPetEntity = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(objs[1] as ExportUI);
        m_Btn_Select = objs[2] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Btn_Select = null;
    }

    public void SetData(int petId, System.Action<int> action)
    {
        petID = petId;
        m_action = action;
        // EnemyData is indexed by the pet id, and ETIMGNUMBER from the same config row selects the
        // model shown by the entity.
        cfg.Pet.EnemyCommBaseConfig enemyConfig = Manager<PetManager>.Instance.EnemyData[petID];
        m_Com_Race.SetData(enemyConfig.ETTRIBE);
        mPetEntity.SetData(enemyConfig.ETIMGNUMBER, false, -1);
    }

    private void OnClickSelectCallback()
    {
        m_action?.Invoke(petID);
    }
}
