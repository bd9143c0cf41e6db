/// <summary>
/// Holds MainDungeonCfg.json rows in a dictionary keyed by id and returns them by id, by predicate,
/// or as a full list. All methods read that one dictionary, which only init's load callback fills.
/// </summary>
public class MainDungeonProvider : Singleton<MainDungeonProvider>
{
    private System.Collections.Generic.Dictionary<int, MainDungeonCfg> MainDungeonCfgs = new System.Collections.Generic.Dictionary<int, MainDungeonCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MainDungeonCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<MainDungeonCfg[]>(jsonString);
            foreach (MainDungeonCfg MainDungeonCfg in array)
            {
                // A second row with the same id overwrites the first instead of raising an error.
                MainDungeonCfgs[MainDungeonCfg.id] = MainDungeonCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MainDungeonCfg.json", load_json_str);
    }

    public MainDungeonCfg GetConfById(int id)
    {
        if (!MainDungeonCfgs.ContainsKey(id))
        {
            return null;
        }
        return MainDungeonCfgs[id];
    }

    public MainDungeonCfg GetConfByCondition(System.Func<MainDungeonCfg, bool> func)
    {

        // Returns the first row that passes, in dictionary enumeration order, or null if none
        // does.
        foreach (MainDungeonCfg config in MainDungeonCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MainDungeonCfg> GetConfListByCondition(System.Func<MainDungeonCfg, bool> func)
    {
        System.Collections.Generic.List<MainDungeonCfg> ret = new System.Collections.Generic.List<MainDungeonCfg>();

        foreach (MainDungeonCfg config in MainDungeonCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MainDungeonCfg> GetAllConfig()
    {
        // Returns a new list each call; the rows in it are the stored objects themselves.
        return System.Linq.Enumerable.ToList(MainDungeonCfgs.Values);
    }
}
