/// <summary>
/// Parses MainDungeonRewardCfg.json into reward rows keyed by id and exposes lookup by id, first or
/// all predicate matches, and a list of all rows. Lookups depend on init having run. Before its
/// callback fills the dictionary, they return null or empty lists.
/// </summary>
public class MainDungeonRewardProvider : Singleton<MainDungeonRewardProvider>
{
    private System.Collections.Generic.Dictionary<int, MainDungeonRewardCfg> MainDungeonRewardCfgs = new System.Collections.Generic.Dictionary<int, MainDungeonRewardCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MainDungeonRewardCfg[] array = null;
            // LitJson expects a JSON array here, with each element mapping onto
            // MainDungeonRewardCfg.
            array = LitJson.JsonMapper.ToObject<MainDungeonRewardCfg[]>(jsonString);
            foreach (MainDungeonRewardCfg MainDungeonRewardCfg in array)
            {
                // Duplicate ids keep the last row read. A repeated init adds or replaces rows
                // without removing stale ones.
                MainDungeonRewardCfgs[MainDungeonRewardCfg.id] = MainDungeonRewardCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MainDungeonRewardCfg.json", load_json_str);
    }

    public MainDungeonRewardCfg GetConfById(int id)
    {
        if (!MainDungeonRewardCfgs.ContainsKey(id))
        {
            return null;
        }
        return MainDungeonRewardCfgs[id];
    }

    public MainDungeonRewardCfg GetConfByCondition(System.Func<MainDungeonRewardCfg, bool> func)
    {

        foreach (MainDungeonRewardCfg config in MainDungeonRewardCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MainDungeonRewardCfg> GetConfListByCondition(System.Func<MainDungeonRewardCfg, bool> func)
    {
        // A new list is built per call, and it is empty when the predicate matches nothing.
        System.Collections.Generic.List<MainDungeonRewardCfg> ret = new System.Collections.Generic.List<MainDungeonRewardCfg>();

        foreach (MainDungeonRewardCfg config in MainDungeonRewardCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MainDungeonRewardCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(MainDungeonRewardCfgs.Values);
    }
}
