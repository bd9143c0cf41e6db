/// <summary>
/// Holds the rows of MissionCfg.json in a dictionary keyed by id and returns them by id, by
/// predicate, or all together. Every lookup reads the dictionary that init's load callback fills.
/// </summary>
public class MissionProvider : Singleton<MissionProvider>
{
    private System.Collections.Generic.Dictionary<int, MissionCfg> MissionCfgs = new System.Collections.Generic.Dictionary<int, MissionCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MissionCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<MissionCfg[]>(jsonString);
            foreach (MissionCfg MissionCfg in array)
            {
                // A repeated id keeps the last row instead of throwing.
                MissionCfgs[MissionCfg.id] = MissionCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MissionCfg.json", load_json_str);
    }

    public MissionCfg GetConfById(int id)
    {
        // An unknown id gives null, not an exception.
        if (!MissionCfgs.ContainsKey(id))
        {
            return null;
        }
        return MissionCfgs[id];
    }

    public MissionCfg GetConfByCondition(System.Func<MissionCfg, bool> func)
    {

        foreach (MissionCfg config in MissionCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MissionCfg> GetConfListByCondition(System.Func<MissionCfg, bool> func)
    {
        System.Collections.Generic.List<MissionCfg> ret = new System.Collections.Generic.List<MissionCfg>();

        foreach (MissionCfg config in MissionCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MissionCfg> GetAllConfig()
    {
        // Returns a new list of the stored MissionCfg objects; editing those objects changes what
        // later lookups return.
        return System.Linq.Enumerable.ToList(MissionCfgs.Values);
    }
}
