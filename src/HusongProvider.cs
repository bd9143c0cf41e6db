/// <summary>
/// Parses HusongCfg.json into HusongCfg rows keyed by id and serves them by id, by predicate, or
/// all at once. Every lookup reads the one dictionary that init's load callback fills.
/// </summary>
public class HusongProvider : Singleton<HusongProvider>
{
    private System.Collections.Generic.Dictionary<int, HusongCfg> HusongCfgs = new System.Collections.Generic.Dictionary<int, HusongCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            HusongCfg[] array = null;
            // The JSON text must be an array whose elements map onto HusongCfg fields.
            array = LitJson.JsonMapper.ToObject<HusongCfg[]>(jsonString);
            foreach (HusongCfg HusongCfg in array)
            {
                HusongCfgs[HusongCfg.id] = HusongCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("HusongCfg.json", load_json_str);
    }

    public HusongCfg GetConfById(int id)
    {
        if (!HusongCfgs.ContainsKey(id))
        {
            return null;
        }
        return HusongCfgs[id];
    }

    public HusongCfg GetConfByCondition(System.Func<HusongCfg, bool> func)
    {

        // Stops at the first config for which func returns true. With an empty dictionary, func is
        // never called and null comes back.
        foreach (HusongCfg config in HusongCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<HusongCfg> GetConfListByCondition(System.Func<HusongCfg, bool> func)
    {
        System.Collections.Generic.List<HusongCfg> ret = new System.Collections.Generic.List<HusongCfg>();

        foreach (HusongCfg config in HusongCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<HusongCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(HusongCfgs.Values);
    }
}
