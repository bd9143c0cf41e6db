/// <summary>
/// Loads ItemLvUpCfg.json by id with the usual lookups. It also works out how far a pool of
/// experience carries a level, using LevelProvider's rows for the cost of each level. LevelProvider
/// must be initialised for GetAddLevelAndRemainExp to find any rows; otherwise it returns no levels
/// gained and the experience unchanged.
/// </summary>
public class ItemLvUpProvider : Singleton<ItemLvUpProvider>
{
    private System.Collections.Generic.Dictionary<int, ItemLvUpCfg> ItemLvUpCfgs = new System.Collections.Generic.Dictionary<int, ItemLvUpCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            ItemLvUpCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<ItemLvUpCfg[]>(jsonString);
            foreach (ItemLvUpCfg ItemLvUpCfg in array)
            {
                ItemLvUpCfgs[ItemLvUpCfg.id] = ItemLvUpCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("ItemLvUpCfg.json", load_json_str);
    }

    public ItemLvUpCfg GetConfById(int id)
    {
        if (!ItemLvUpCfgs.ContainsKey(id))
        {
            return null;
        }
        return ItemLvUpCfgs[id];
    }

    public ItemLvUpCfg GetConfByCondition(System.Func<ItemLvUpCfg, bool> func)
    {

        foreach (ItemLvUpCfg config in ItemLvUpCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<ItemLvUpCfg> GetConfListByCondition(System.Func<ItemLvUpCfg, bool> func)
    {
        System.Collections.Generic.List<ItemLvUpCfg> ret = new System.Collections.Generic.List<ItemLvUpCfg>();

        foreach (ItemLvUpCfg config in ItemLvUpCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<ItemLvUpCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(ItemLvUpCfgs.Values);
    }

    /// <summary>
    /// Walks upward from level and pays each level row's need_exp out of totalExp. It stops when a
    /// level row is missing, when the remaining experience cannot pay the next cost, or after 300
    /// levels. It returns the number of levels gained and the experience left over.
    /// </summary>
    public System.Tuple<int, long> GetAddLevelAndRemainExp(int level, long totalExp)
    {
        var all_data = Singleton<LevelProvider>.Instance.GetAllConfig();
        int addLevel = 0;
        // Example: level 5, totalExp 250, need_exp 100 at 5, 120 at 6 and 200 at 7. It pays 100
        // and 120, then stops at 7 with 30 left, returning (2, 30).
        for (int i = 0; i < 300; i++)
        {
            LevelCfg config = Singleton<LevelProvider>.Instance.GetConfById(level + i);
            if (config == null)
            {
                break;
            }
            if (totalExp < config.need_exp)
            {
                break;
            }
            addLevel += 1;
            totalExp -= config.need_exp;
        }
        return System.Tuple.Create(addLevel, totalExp);
    }
}
