/// <summary>
/// Loads HusongFreshCfg.json into a dictionary keyed by row id and hands rows out by id, by
/// predicate, or as a whole list. The dictionary is the only state. It is filled by the callback
/// given to AssetManager in init, so lookups made before that callback runs find nothing.
/// </summary>
public class HusongFreshProvider : Singleton<HusongFreshProvider>
{
    private System.Collections.Generic.Dictionary<int, HusongFreshCfg> HusongFreshCfgs = new System.Collections.Generic.Dictionary<int, HusongFreshCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            HusongFreshCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<HusongFreshCfg[]>(jsonString);
            foreach (HusongFreshCfg HusongFreshCfg in array)
            {
                // A duplicate id does not fail; the row read later overwrites the earlier one.
                // Calling init again adds or replaces rows but never removes old ones.
                HusongFreshCfgs[HusongFreshCfg.id] = HusongFreshCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("HusongFreshCfg.json", load_json_str);
    }

    public HusongFreshCfg GetConfById(int id)
    {
        if (!HusongFreshCfgs.ContainsKey(id))
        {
            return null;
        }
        return HusongFreshCfgs[id];
    }

    public HusongFreshCfg GetConfByCondition(System.Func<HusongFreshCfg, bool> func)
    {

        // Returns the first match in the dictionary's enumeration order, which the type does not
        // tie to the row order of the file; returns null when nothing matches.
        foreach (HusongFreshCfg config in HusongFreshCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<HusongFreshCfg> GetConfListByCondition(System.Func<HusongFreshCfg, bool> func)
    {
        System.Collections.Generic.List<HusongFreshCfg> ret = new System.Collections.Generic.List<HusongFreshCfg>();

        foreach (HusongFreshCfg config in HusongFreshCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<HusongFreshCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(HusongFreshCfgs.Values);
    }
}
