/// <summary>
/// Reads ItemCfg.json into ItemCfg rows stored by id and provides lookup by id, by predicate (first
/// hit or all hits) and as a full list. init must run before lookups can find anything.
/// </summary>
public class ItemProvider : Singleton<ItemProvider>
{
    private System.Collections.Generic.Dictionary<int, ItemCfg> ItemCfgs = new System.Collections.Generic.Dictionary<int, ItemCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            ItemCfg[] array = null;
            // The text must be a JSON array of objects shaped like ItemCfg.
            array = LitJson.JsonMapper.ToObject<ItemCfg[]>(jsonString);
            foreach (ItemCfg ItemCfg in array)
            {
                // Assigning through the indexer means a repeated id keeps only its last row.
                ItemCfgs[ItemCfg.id] = ItemCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("ItemCfg.json", load_json_str);
    }

    public ItemCfg GetConfById(int id)
    {
        if (!ItemCfgs.ContainsKey(id))
        {
            return null;
        }
        return ItemCfgs[id];
    }

    public ItemCfg GetConfByCondition(System.Func<ItemCfg, bool> func)
    {

        foreach (ItemCfg config in ItemCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<ItemCfg> GetConfListByCondition(System.Func<ItemCfg, bool> func)
    {
        System.Collections.Generic.List<ItemCfg> ret = new System.Collections.Generic.List<ItemCfg>();

        // Returns an empty list, never null, when no config matches.
        foreach (ItemCfg config in ItemCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<ItemCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(ItemCfgs.Values);
    }
}
