/// <summary>
/// Keeps ItemDropCfg.json rows in a dictionary keyed by id and lets callers fetch one by id, the
/// first or all rows passing a predicate, or a list of every row. Lookups see data only after
/// init's load callback has run.
/// </summary>
public class ItemDropProvider : Singleton<ItemDropProvider>
{
    private System.Collections.Generic.Dictionary<int, ItemDropCfg> ItemDropCfgs = new System.Collections.Generic.Dictionary<int, ItemDropCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            ItemDropCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<ItemDropCfg[]>(jsonString);
            foreach (ItemDropCfg ItemDropCfg in array)
            {
                // Later rows overwrite earlier ones with the same id; init never clears existing
                // entries.
                ItemDropCfgs[ItemDropCfg.id] = ItemDropCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("ItemDropCfg.json", load_json_str);
    }

    public ItemDropCfg GetConfById(int id)
    {
        // The ContainsKey check turns an unknown id into null instead of a KeyNotFoundException.
        if (!ItemDropCfgs.ContainsKey(id))
        {
            return null;
        }
        return ItemDropCfgs[id];
    }

    public ItemDropCfg GetConfByCondition(System.Func<ItemDropCfg, bool> func)
    {

        foreach (ItemDropCfg config in ItemDropCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<ItemDropCfg> GetConfListByCondition(System.Func<ItemDropCfg, bool> func)
    {
        System.Collections.Generic.List<ItemDropCfg> ret = new System.Collections.Generic.List<ItemDropCfg>();

        foreach (ItemDropCfg config in ItemDropCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<ItemDropCfg> GetAllConfig()
    {
        // Copies the values into a new list each time, so adding to or removing from the result
        // leaves the dictionary untouched.
        return System.Linq.Enumerable.ToList(ItemDropCfgs.Values);
    }
}
