/// <summary>
/// Holds the parsed rows of HusongLvCfg.json by id and offers lookup by id, first or all matches of
/// a predicate, and a copy of every row. init has to be called first; its callback is the only code
/// here that fills the dictionary.
/// </summary>
public class HusongLvProvider : Singleton<HusongLvProvider>
{
    /// <summary>
    /// Shared by every lookup and written only inside the init callback.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, HusongLvCfg> HusongLvCfgs = new System.Collections.Generic.Dictionary<int, HusongLvCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            HusongLvCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<HusongLvCfg[]>(jsonString);
            foreach (HusongLvCfg HusongLvCfg in array)
            {
                // If two rows share an id, the later one silently replaces the earlier.
                HusongLvCfgs[HusongLvCfg.id] = HusongLvCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("HusongLvCfg.json", load_json_str);
    }

    public HusongLvCfg GetConfById(int id)
    {
        if (!HusongLvCfgs.ContainsKey(id))
        {
            return null;
        }
        return HusongLvCfgs[id];
    }

    public HusongLvCfg GetConfByCondition(System.Func<HusongLvCfg, bool> func)
    {

        foreach (HusongLvCfg config in HusongLvCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<HusongLvCfg> GetConfListByCondition(System.Func<HusongLvCfg, bool> func)
    {
        System.Collections.Generic.List<HusongLvCfg> ret = new System.Collections.Generic.List<HusongLvCfg>();

        // Builds a fresh list on every call, so callers may change the list freely. The
        // HusongLvCfg objects inside it are the stored ones, so changing their fields changes what
        // later lookups return.
        foreach (HusongLvCfg config in HusongLvCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<HusongLvCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(HusongLvCfgs.Values);
    }
}
