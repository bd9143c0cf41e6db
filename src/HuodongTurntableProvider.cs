/// <summary>
/// Keeps the rows of HuodongTurntableCfg.json in memory, keyed by each row's id, and answers
/// lookups by id, by predicate or as a full list. init must run before any lookup. Until its load
/// callback has filled the dictionary, every lookup returns null or an empty list.
/// </summary>
public class HuodongTurntableProvider : Singleton<HuodongTurntableProvider>
{
    private System.Collections.Generic.Dictionary<int, HuodongTurntableCfg> HuodongTurntableCfgs = new System.Collections.Generic.Dictionary<int, HuodongTurntableCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            HuodongTurntableCfg[] array = null;
            // LitJson maps the whole text to one array, so the file must hold a JSON array of
            // objects whose fields match HuodongTurntableCfg.
            array = LitJson.JsonMapper.ToObject<HuodongTurntableCfg[]>(jsonString);
            foreach (HuodongTurntableCfg HuodongTurntableCfg in array)
            {
                // The indexer is used instead of Add, so a repeated id replaces the earlier row
                // rather than throwing, and the last row with that id wins.
                HuodongTurntableCfgs[HuodongTurntableCfg.id] = HuodongTurntableCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("HuodongTurntableCfg.json", load_json_str);
    }

    public HuodongTurntableCfg GetConfById(int id)
    {
        // A missing id gives null rather than an exception, so callers must check the result.
        if (!HuodongTurntableCfgs.ContainsKey(id))
        {
            return null;
        }
        return HuodongTurntableCfgs[id];
    }

    public HuodongTurntableCfg GetConfByCondition(System.Func<HuodongTurntableCfg, bool> func)
    {

        foreach (HuodongTurntableCfg config in HuodongTurntableCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<HuodongTurntableCfg> GetConfListByCondition(System.Func<HuodongTurntableCfg, bool> func)
    {
        System.Collections.Generic.List<HuodongTurntableCfg> ret = new System.Collections.Generic.List<HuodongTurntableCfg>();

        foreach (HuodongTurntableCfg config in HuodongTurntableCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<HuodongTurntableCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(HuodongTurntableCfgs.Values);
    }
}
