/*
 * Handles crafting, gem and repair traffic for the client. Open and the Send methods build request
 * protos from the bag flags and their arguments and send them through NetManager. The callbacks
 * registered in OnInit parse the replies and either forward them through OnEvent or open a panel.
 * At init, recipe configs are split into equipment and medicine tables keyed by TypeLv, and gem
 * level configs are folded into a lookup from gem item id to level. Open stores targetPage so that
 * OnRecipeCallback can later open makePanel on the page the request was made for.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Item;
using cfg.Other;
using Hotfix.Core;

public class MakeManager : Manager<MakeManager>
{
    /// <summary>
    /// SendRecipe sends this as MakeStoreType: true maps to 0 and false maps to 1.
    /// </summary>
    public bool IsPutInBag = true;
    /// <summary>
    /// SendRecipe sends this as ItemCostType, with the same mapping of true to 0 and false to 1.
    /// </summary>
    public bool IsUseBag = true;
    public bool IsNoticeThisTime = true;
    public MEvent<MAKE_TYPE_EVENT,object> OnEvent;
    /// <summary>
    /// Keyed by GemLvIdsConfig.Id. Each inner map goes from a gem item id to its 1-based position
    /// in that row's Lvids, and InitAllGemId fills it.
    /// </summary>
    public Dictionary<int,Dictionary<int,int>> mAllGemId;
    /// <summary>
    /// Maps TypeLv to recipes whose Skillid is at most 214, in config order; Open reads the first
    /// recipe under TypeLv 1.
    /// </summary>
    public Dictionary<int,List<RecipeInfoDescConfig>> EquipConfig;
    /// <summary>
    /// Maps TypeLv to recipes whose Skillid is above 214; it is built alongside EquipConfig.
    /// </summary>
    public Dictionary<int,List<RecipeInfoDescConfig>> MedicineConfig;
    /// <summary>
    /// Holds the page from the last Open call; it is read when a recipe reply arrives while
    /// makePanel is closed.
    /// </summary>
    private int targetPage;
    protected override void OnInit()
    {
        base.OnInit();
        // OnEvent must exist before the handlers are registered, because the callbacks dispatch
        // through it.
        OnEvent = MEvent<MAKE_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_RECIPE_FUNC, OnRecipeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PRODUCTION_FUNC, OnProductionCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_GEM_FUNCTION,OnGemStoneCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC,OnRepaireCallback);
        // Both lookup tables are built here from config, so GetGemStoneDataById and Open depend on
        // OnInit having run.
        InitAllGemId();
        MakeDataInit();
    }

    protected override void OnDisConnect()
    {
        
    }

    protected override void OnDestroy()
    {
        // Mirrors the four registrations in OnInit, so no callback reaches this manager after its
        // event is destroyed.
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_RECIPE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PRODUCTION_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_GEM_FUNCTION);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        mAllGemId.Clear();
        mAllGemId = null;
    }

    private void OnRecipeCallback(byte[] data)
    {
        Proto_SC_Recipe proto = NetManager.ReadMsg<Proto_SC_Recipe>(data);
        var panel = UIManager.GetUIPanel<makePanel>();
        // While the panel is open, every recipe reply is passed on as a RECIPE event. While it is
        // closed, only a reply whose Type matches the literal below opens it, and any other reply
        // is dropped.
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(MAKE_TYPE_EVENT.RECIPE,proto);
        }
        else
        {
            if (proto.Type == "发送制造数据")
            {
                panel.Open(targetPage, 0,proto);
            }
        }
    }
    
    private void OnProductionCallback(byte[] data)
    {
        Proto_SC_Production proto = NetManager.ReadMsg<Proto_SC_Production>(data);
        OnEvent.Dispatch(MAKE_TYPE_EVENT.PRODUCTION,proto);
    }

    public void Open(int targetpage = 0,int targetItemId = -1)
    {
        targetPage = targetpage;
        // Page 2 opens the panel at once with targetItemId. Pages 0 and 1 instead request data for
        // the first TypeLv 1 recipe and let OnRecipeCallback open the panel when the reply
        // arrives. Any other value sends nothing but still overwrites targetPage.
        if (targetpage == 2)
        {
           UIManager.GetUIPanel<makePanel>().Open(targetpage,targetItemId);
        }
        else if (targetpage == 0)
        {
            // Requires EquipConfig to hold TypeLv 1 with at least one recipe; otherwise the
            // indexer throws. The line below has the same requirement on MedicineConfig.
            SendRecipe("获取数据",PlayerDataHolder.SelectPlayerUid,EquipConfig[1][0].Id,-1,0);
        }
        else if (targetpage == 1)
        {
            SendRecipe("获取数据",PlayerDataHolder.SelectPlayerUid,MedicineConfig[1][0].Id,-1,0);
        }
    }

    public void SendRecipe(string type,string KUid,int id = 0,int haveitemindex = -1,int num = 0)
    {
        Proto_CS_Recipe proto = new Proto_CS_Recipe();
        proto.Type = type;
        proto.Id = id;
        proto.Haveitemindex = haveitemindex;
        proto.Num = num;
        // The flags are read at send time, so changing them affects only later requests.
        proto.ItemCostType = IsUseBag ? 0 : 1;
        proto.MakeStoreType = IsPutInBag ? 0 : 1;
        proto.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RECIPE_FUNC, proto);
    }
    
    public void SendProduction(string type,string KUid,int haveitemindex = -1,int haveitemindex2 = -1,int haveitemindex3 = -1,int flg = 0)
    {
        Proto_CS_Production proto = new Proto_CS_Production();
        proto.Type = type;
        proto.Haveitemindex = haveitemindex;
        proto.Haveitemindex2 = haveitemindex2;
        proto.Haveitemindex3 = haveitemindex3;
        proto.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PRODUCTION_FUNC,proto);
    }

    //修理
    public void SendRepair(string type,string uid, int index = -1)
    {
        Proto_CS_DurRepaire proto = new Proto_CS_DurRepaire();
        proto.Type = type;
        // The slot index is sent in the Gird field, and -1 is the default when no slot is given.
        proto.Gird = index;
        proto.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC,proto);
    }

    private void OnRepaireCallback(byte[] data)
    {
        Proto_SC_DurRepaire proto = NetManager.ReadMsg<Proto_SC_DurRepaire>(data);
        var panel = UIManager.GetUIPanel<RepairNoticePanel>();
        // A reply that arrives while the notice is already showing is not shown.
        if (panel.eUIState != EUIState.Open)
        {
            panel.Open(proto);
        }
    }

    private void InitAllGemId()
    {
        List<GemLvIdsConfig> GemLvIdsConfigs = Manager<ConfigManager>.Instance.GetTbGemLvIdsConfig().DataList;
        // An existing map is reused and cleared, so a second call rebuilds from config instead of
        // adding to stale entries.
        if (mAllGemId == null)
        {
            mAllGemId = new Dictionary<int, Dictionary<int, int>>();
        }
        else
        {
            mAllGemId.Clear();
        }
        
        for (int i = 0; i < GemLvIdsConfigs.Count; i++)
        {
            GemLvIdsConfig config = GemLvIdsConfigs[i];
            Dictionary<int, int> dic;
            // Rows that share an Id are merged into one inner map.
            if (!mAllGemId.ContainsKey(config.Id))
            {
                dic = new Dictionary<int, int>();
                mAllGemId[config.Id] = dic;
            }
            else
            {
                dic = mAllGemId[config.Id];
            }
            List<int> idsList = config.Lvids;
            for (int j = 0; j < idsList.Count; j++)
            {
                // The level is the position plus one, so Lvids [501, 502, 503] gives 501→1, 502→2
                // and 503→3. An id repeated within a group keeps its first level.
                if (!dic.ContainsKey(idsList[j]))
                {
                    dic.Add(idsList[j],j+1);                    
                }
            }
        }
    }

    /// <summary>
    /// Returns the cached inner map itself, so a caller's changes alter the cache. An unknown id
    /// gets a fresh empty map that is not stored.
    /// </summary>
    public Dictionary<int,int> GetGemStoneDataById(int id)
    {
        if (mAllGemId.ContainsKey(id))
        {
            return mAllGemId[id];    
        }

        return new Dictionary<int, int>();
    }

    private void OnGemStoneCallback(byte[] data)
    {
        Proto_SC_GemFunction proto = NetManager.ReadMsg<Proto_SC_GemFunction>(data);
        // Only replies with this Type are forwarded; all others are ignored.
        if (proto.Type == "宝石更新")
        {
            OnEvent.Dispatch(MAKE_TYPE_EVENT.GEMSTONE,proto);
        }
    }

    public void SendGemMessage(string type,int gemId,string uid)
    {
        Proto_CS_GemFunction proto = new Proto_CS_GemFunction();
        proto.Type = type;
        proto.KUid = uid;
        proto.Id = gemId;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_GEM_FUNCTION,proto);
        
    }

    private void MakeDataInit()
    {
        List<RecipeInfoDescConfig> recipeInfoDescConfigs = Manager<ConfigManager>.Instance.GetTbRecipeInfoDescConfig().DataList;
        // Both tables are replaced on each call rather than cleared.
        EquipConfig = new Dictionary<int,  List<RecipeInfoDescConfig>>();
        MedicineConfig = new Dictionary<int,List<RecipeInfoDescConfig>>();
        foreach (var recipeInfoDescConfig in recipeInfoDescConfigs)
        {
            // The split depends only on Skillid: a recipe with Skillid 214 goes to EquipConfig and
            // one with 215 goes to MedicineConfig.
            if (recipeInfoDescConfig.Skillid <= 214)
            {
                if (EquipConfig.ContainsKey(recipeInfoDescConfig.TypeLv))
                {
                    EquipConfig[recipeInfoDescConfig.TypeLv].Add(recipeInfoDescConfig);
                }
                else
                {
                    List<RecipeInfoDescConfig> config = new List<RecipeInfoDescConfig>();
                    config.Add(recipeInfoDescConfig);              
                    EquipConfig.Add(recipeInfoDescConfig.TypeLv,config);
                }
            }
            else
            {
                if (MedicineConfig.ContainsKey(recipeInfoDescConfig.TypeLv))
                {
                    MedicineConfig[recipeInfoDescConfig.TypeLv].Add(recipeInfoDescConfig);
                }
                else
                {
                    List<RecipeInfoDescConfig> config = new List<RecipeInfoDescConfig>();
                    config.Add(recipeInfoDescConfig);              
                    MedicineConfig.Add(recipeInfoDescConfig.TypeLv,config);
                }
            }
        }
    }
}
