/*
 * Builds and keeps the data behind the GM tools. It holds typed command lists, a pet catalogue
 * grouped by tribe, an item catalogue grouped by type, pet effect names and headdress animation
 * ids, all read from ConfigManager tables. OnInit creates the command containers, restores saved
 * command strings from a binary temp file, and fills the pet, item and effect catalogues. Command
 * grouping and headdress ids are filled only when InitGMCommandConfig and InitGMHeaddressData are
 * called, and both must run after OnInit. OnDestroy empties and drops these collections.
 */
using System.Collections.Generic;
using UnityEngine;
using cfg;
using cfg.Gm;
using System.IO;


public class GmManager : Manager<GmManager>
{
    /// <summary>
    /// Visible commands grouped by their Type. Only InitGMCommandConfig fills it, and that must run
    /// after OnInit has created the dictionary.
    /// </summary>
    public Dictionary<int, List<GmCommandConfig>> Dic_GmCommond;
    /// <summary>
    /// Command strings kept between sessions. LoadCommands fills the list at init and SaveCommands
    /// writes it back, so callers change the list and then save.
    /// </summary>
    public List<string> GmCommonds;
    private Dictionary<int, List<GMPetStoryItem>> m_GmStorePetsData;
    private Dictionary<int, string> m_GmStorePetsTypeName;
    private Dictionary<int, List<GMStoryItem>> m_GmStoreItemsData;
    private Dictionary<int, string> m_GMStoreTypeName;
    private List<string> m_GMPetEffectMaterialsName;
    public int lastLookNpcIndex = 0;

    /// <summary>
    /// Binary file holding GmCommonds: an Int32 count followed by that many length-prefixed strings
    /// from BinaryWriter.
    /// </summary>
    private string m_FilePath = FileUtil.TempPath + "gmcommands.dat";
    public int GenRocketIndex = 800000;
    private TbGmHeaddressConfig m_GmHeaddressConfig;
    /// <summary>
    /// Valid animation ids split into bucket 0 and bucket 1 by InitGMHeaddressData. It stays null
    /// until that method runs.
    /// </summary>
    public Dictionary<int, List<uint>> HeaddressAnimIdDic;
    /// <summary>
    /// Read from ConfigManager on first access and cached. OnDestroy drops the cache, so the next
    /// read fetches it again.
    /// </summary>
    public TbGmHeaddressConfig GMHeaddressConfig
    {
        get
        {
            if (m_GmHeaddressConfig == null)
            {
                m_GmHeaddressConfig = ConfigManager.Instance.GetTbGmHeaddressConfig();
            }
            return m_GmHeaddressConfig;
        }
    }

    /// <summary>
    /// GmCommonds must exist before LoadCommands reads into it. The command dictionary is created
    /// here but filled later by InitGMCommandConfig.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        Dic_GmCommond = new Dictionary<int, List<GmCommandConfig>>();
        GmCommonds = new List<string>();
        LoadCommands();
        InitGMPetStoreData();
        InitGMStoreData();
        InitGMPetEffectData();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Dic_GmCommond.Clear();
        Dic_GmCommond = null;
        GmCommonds.Clear();
        GmCommonds = null;

        m_GmStorePetsData.Clear();
        m_GmStorePetsData = null;
        m_GmStorePetsTypeName.Clear();
        m_GmStorePetsTypeName = null;

        m_GmStoreItemsData.Clear();
        m_GmStoreItemsData = null;
        m_GMStoreTypeName.Clear();
        m_GMStoreTypeName = null;
    
        // The headdress cache and animation buckets exist only if GMHeaddressConfig or
        // InitGMHeaddressData was used, hence the null checks.
        if (m_GmHeaddressConfig != null)
        {
            m_GmHeaddressConfig = null;
        }
        if(HeaddressAnimIdDic != null)
        {
            HeaddressAnimIdDic.Clear();
            HeaddressAnimIdDic = null;
        }
    }

    /// <summary>
    /// Rebuilds the grouping from scratch on each call. A command is kept when Isshow is true and
    /// its Level is at least the player's gmMode; with gmMode 2, a level-3 command is kept and a
    /// level-1 command is dropped.
    /// </summary>
    public void InitGMCommandConfig()
    {
        Dic_GmCommond.Clear();
        List<GmCommandConfig> cfgs = ConfigManager.Instance.GetTbGmCommandConfig().DataList;

        for (int i = 0; i < cfgs.Count; i++)
        {
            GmCommandConfig data = cfgs[i];
            if (data.Isshow == true && data.Level >= PlayerDataHolder.playerData.gmMode)
            {
                if (!Dic_GmCommond.ContainsKey(data.Type))
                {
                    Dic_GmCommond.Add(data.Type, new List<GmCommandConfig>());
                }

                Dic_GmCommond[data.Type].Add(data);
            }
        }
    }

    /// <summary>
    /// Groups every enemy base config by ETTRIBE, with ETTEMPNO as the item Id. ETTRIBE indexes the
    /// ten-entry TribeName array, so it must lie in 0..9 or the lookup throws
    /// IndexOutOfRangeException. A tribe's display name is recorded when its first pet creates the
    /// list.
    /// </summary>
    private void InitGMPetStoreData()
    {
        m_GmStorePetsData = new Dictionary<int, List<GMPetStoryItem>>();
        m_GmStorePetsTypeName = new Dictionary<int, string>();

        List<cfg.Pet.EnemyCommBaseConfig> Cfgs = ConfigManager.Instance.GetTbCommEnemyBaseConfig().DataList;
        string[] TribeName = { "人形系", "龙系", "不死系", "飞行系", "昆虫系", "植物系", "野兽系", "特殊系", "金属系", "邪魔系" };
        for (int i = 0; i < Cfgs.Count; i++)
        {
            cfg.Pet.EnemyCommBaseConfig cfg = Cfgs[i];
            int id = cfg.ETTEMPNO;

            if (m_GmStorePetsData.TryGetValue(cfg.ETTRIBE, out List<GMPetStoryItem> pets))
            {
                GMPetStoryItem item;
                item.Name = cfg.ETNAME;
                item.Id = id;
                item.ImageNumber = cfg.ETIMGNUMBER;
                item.Type = cfg.ETTRIBE;

                pets.Add(item);
            }
            else
            {
                GMPetStoryItem item;
                item.Name = cfg.ETNAME;
                item.Id = id;
                item.ImageNumber = cfg.ETIMGNUMBER;
                item.Type = cfg.ETTRIBE;

                List<GMPetStoryItem> petList = new List<GMPetStoryItem>();
                petList.Add(item);

                m_GmStorePetsData.Add(cfg.ETTRIBE, petList);
                if (!m_GmStorePetsTypeName.ContainsKey(cfg.ETTRIBE))
                {
                    m_GmStorePetsTypeName.Add(cfg.ETTRIBE, TribeName[cfg.ETTRIBE]);
                }
            }
        }
    }

    public Dictionary<int, List<GMPetStoryItem>> GMPetStoreDatas
    {
        get
        {
            return m_GmStorePetsData;
        }
    }

    public Dictionary<int, string> GMPetStoreTypeNames
    {
        get
        {
            return m_GmStorePetsTypeName;
        }
    }

    /// <summary>
    /// Groups items by Type in config order. Type names come from the separate item-type table, so
    /// a name may exist for a type with no items, and the reverse. When a type appears twice there,
    /// the first name is kept.
    /// </summary>
    private void InitGMStoreData()
    {
        m_GmStoreItemsData = new Dictionary<int, List<GMStoryItem>>();
        m_GMStoreTypeName = new Dictionary<int, string>();

        List<cfg.Item.ItemConfig> Cfgs = ConfigManager.Instance.GetTbItemConfig().DataList;
        List<cfg.Item.ItemTypeConfig> itemTypeCfgs = ConfigManager.Instance.GetTbItemTypeConfig().DataList;

        for (int i = 0; i < Cfgs.Count; i++)
        {
            cfg.Item.ItemConfig cfg = Cfgs[i];

            if (m_GmStoreItemsData.TryGetValue(cfg.Type, out List<GMStoryItem> items))
            {
                GMStoryItem item;
                item.SecretName = cfg.Secretname;
                item.Type = cfg.Type;
                item.ImageNumber = cfg.Imagenumber;
                item.Id = cfg.Id;
                item.Quality = cfg.Quality;
                items.Add(item);
            }
            else
            {
                GMStoryItem item;
                item.SecretName = cfg.Secretname;
                item.Type = cfg.Type;
                item.ImageNumber = cfg.Imagenumber;
                item.Id = cfg.Id;
                item.Quality = cfg.Quality;

                List<GMStoryItem> ItemList = new List<GMStoryItem>();
                ItemList.Add(item);

                m_GmStoreItemsData.Add(cfg.Type, ItemList);
            }
        }

        for (int i = 0; i < itemTypeCfgs.Count; i++)
        {
            if (!m_GMStoreTypeName.ContainsKey(itemTypeCfgs[i].Type))
            {
                m_GMStoreTypeName.Add(itemTypeCfgs[i].Type, itemTypeCfgs[i].Name);
            }
        }
    }

    public Dictionary<int, List<GMStoryItem>> GMStoreItemDatas
    {
        get
        {
            return m_GmStoreItemsData;
        }
    }

    public Dictionary<int, string> GMStoreItemTypeNames
    {
        get
        {
            return m_GMStoreTypeName;
        }
    }

    //GM宠物效果
    public void InitGMPetEffectData()
    {
        // Entries with a null or empty Name are skipped, so list positions need not match config
        // rows.
        m_GMPetEffectMaterialsName = new List<string>();
        foreach (var item in ConfigManager.Instance.GetTbGmPetEffectConfig().DataList)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                continue;
            }

            m_GMPetEffectMaterialsName.Add(item.Name);
        }
    }

    //GM头饰
    public void InitGMHeaddressData()
    {
        // Each animation key is placed by its headdress config Type. Type 1, or a key absent from
        // the config, goes to bucket 0; Type 2 goes to bucket 1; any other Type is left out. For
        // example, key 5 with Type 2 lands in bucket 1 if IsValidAnim(5) passes. The dictionary is
        // rebuilt on each call.
        HeaddressAnimIdDic = new Dictionary<int, List<uint>>();
        Dictionary<int, GmHeaddressConfig> headAndTypeDic = GMHeaddressConfig.DataMap;
        // 动画替代 完整性和格式检测  使用IsValidAnim 检测是否能正常播放

        var allAimCoordInfoDic = AnimationManager.Instance.GetAllAnimationCoordInfo();
        foreach (var animInfo in allAimCoordInfoDic)
        {
            // The uint key is cast to int to match the config map's key type.
            if (headAndTypeDic.TryGetValue((int)animInfo.Key, out GmHeaddressConfig type))
            {
                if (type.Type == 1)
                {
                    FiltrationAddAnimId(0, animInfo.Key);
                    continue;
                }
                if (type.Type == 2)
                {
                    FiltrationAddAnimId(1, animInfo.Key);
                    continue;
                }
            }
            else
            {
                FiltrationAddAnimId(0, animInfo.Key);
            }
        }
    }

    /// <summary>
    /// Adds id under key only when IsValidAnim accepts it, and creates the bucket list on first
    /// use. HeaddressAnimIdDic must already exist.
    /// </summary>
    private void FiltrationAddAnimId(int key, uint id)
    {
        if(AnimationManager.Instance.IsValidAnim(id))
        {
            if (HeaddressAnimIdDic.ContainsKey(key))
            {
                HeaddressAnimIdDic[key].Add(id);
            }
            else
            {
                List<uint> tempList = new List<uint>();
                tempList.Add(id);
                HeaddressAnimIdDic.Add(key, tempList);
            }
        }
    }

    public List<string> GMPetEffectMaterialsName
    {
        get
        {
            return m_GMPetEffectMaterialsName;
        }
    }

   


    public void SaveCommands()
    {
        // FileMode.Create overwrites any earlier file, so the file mirrors only the current list.
        using (var w = new BinaryWriter(File.Open(m_FilePath, FileMode.Create)))
        {
            w.Write(GmCommonds.Count);
            foreach (string str in GmCommonds)
            {
                w.Write(str);
            }
        }
    }

    /// <summary>
    /// When the file is missing, the list is left as it is. Otherwise the list is cleared after the
    /// count is read, and the strings come back in the order SaveCommands wrote them.
    /// </summary>
    public void LoadCommands()
    {
        if (File.Exists(m_FilePath))
        {
            using (var r = new BinaryReader(File.Open(m_FilePath, FileMode.Open)))
            {
                int count = r.ReadInt32();
                GmCommonds.Clear();
                for (int i = 0; i < count; i++)
                {
                    GmCommonds.Add(r.ReadString());
                }
            }
        }
    }
}
