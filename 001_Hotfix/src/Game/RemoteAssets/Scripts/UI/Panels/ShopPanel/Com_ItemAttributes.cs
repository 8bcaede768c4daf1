using cfg;
using TMPro;

public class Com_ItemAttributes : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_itemattributes.prefab";
    public ReferenceCollector collector;
    public Com_EquipAttr m_Com_AttackPower;
    public Com_EquipAttr m_Com_DefencePower;
    public Com_EquipAttr m_Com_Agility;
    public Com_EquipAttr m_Com_MagicPower;
    public Com_EquipAttr m_Com_Recovery;
    public Com_EquipAttr m_Com_Poison;
    public Com_EquipAttr m_Com_Sleep;
    public Com_EquipAttr m_Com_Stone;
    public Com_EquipAttr m_Com_Drunk;
    public Com_EquipAttr m_Com_Confusion;
    public Com_EquipAttr m_Com_Amnesia;
    public Com_EquipAttr m_Com_Critical;
    public Com_EquipAttr m_Com_Counter;
    public Com_EquipAttr m_Com_Hitrate;
    public Com_EquipAttr m_Com_Avoid;
    public Com_EquipAttr m_Com_HP;
    public Com_EquipAttr m_Com_MP;
    public Com_EquipAttr m_Com_Charm;
    public Com_EquipAttr m_Com_Adm;
    public Com_EquipAttr m_Com_Rss;



    #region [Interface] - Auto-generated method. DO NOT EDIT.
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Com_AttackPower = new Com_EquipAttr();
        m_Com_AttackPower.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_DefencePower = new Com_EquipAttr();
        m_Com_DefencePower.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_Agility = new Com_EquipAttr();
        m_Com_Agility.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_MagicPower = new Com_EquipAttr();
        m_Com_MagicPower.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_Recovery = new Com_EquipAttr();
        m_Com_Recovery.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_Poison = new Com_EquipAttr();
        m_Com_Poison.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_Sleep = new Com_EquipAttr();
        m_Com_Sleep.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_Stone = new Com_EquipAttr();
        m_Com_Stone.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_Drunk = new Com_EquipAttr();
        m_Com_Drunk.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_Confusion = new Com_EquipAttr();
        m_Com_Confusion.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_Amnesia = new Com_EquipAttr();
        m_Com_Amnesia.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_Critical = new Com_EquipAttr();
        m_Com_Critical.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_Counter = new Com_EquipAttr();
        m_Com_Counter.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_Hitrate = new Com_EquipAttr();
        m_Com_Hitrate.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_Avoid = new Com_EquipAttr();
        m_Com_Avoid.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_HP = new Com_EquipAttr();
        m_Com_HP.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_MP = new Com_EquipAttr();
        m_Com_MP.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_Charm = new Com_EquipAttr();
        m_Com_Charm.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_Adm = new Com_EquipAttr();
        m_Com_Adm.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_Rss = new Com_EquipAttr();
        m_Com_Rss.InitGeneralObjects(objs[19] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Com_AttackPower.ClearGeneralObjects();
        this.m_Com_AttackPower = null;
        m_Com_DefencePower.ClearGeneralObjects();
        this.m_Com_DefencePower = null;
        m_Com_Agility.ClearGeneralObjects();
        this.m_Com_Agility = null;
        m_Com_MagicPower.ClearGeneralObjects();
        this.m_Com_MagicPower = null;
        m_Com_Recovery.ClearGeneralObjects();
        this.m_Com_Recovery = null;
        m_Com_Poison.ClearGeneralObjects();
        this.m_Com_Poison = null;
        m_Com_Sleep.ClearGeneralObjects();
        this.m_Com_Sleep = null;
        m_Com_Stone.ClearGeneralObjects();
        this.m_Com_Stone = null;
        m_Com_Drunk.ClearGeneralObjects();
        this.m_Com_Drunk = null;
        m_Com_Confusion.ClearGeneralObjects();
        this.m_Com_Confusion = null;
        m_Com_Amnesia.ClearGeneralObjects();
        this.m_Com_Amnesia = null;
        m_Com_Critical.ClearGeneralObjects();
        this.m_Com_Critical = null;
        m_Com_Counter.ClearGeneralObjects();
        this.m_Com_Counter = null;
        m_Com_Hitrate.ClearGeneralObjects();
        this.m_Com_Hitrate = null;
        m_Com_Avoid.ClearGeneralObjects();
        this.m_Com_Avoid = null;
        m_Com_HP.ClearGeneralObjects();
        this.m_Com_HP = null;
        m_Com_MP.ClearGeneralObjects();
        this.m_Com_MP = null;
        m_Com_Charm.ClearGeneralObjects();
        this.m_Com_Charm = null;
        m_Com_Adm.ClearGeneralObjects();
        this.m_Com_Adm = null;
        m_Com_Rss.ClearGeneralObjects();
        this.m_Com_Rss = null;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.
}
