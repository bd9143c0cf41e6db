/// <summary>
/// Loads MenpaiCfg.json keyed by id with the usual lookups. It adds a helper that picks the current
/// player's wugong list using PlayerManager's menpai id and menpai level.
/// </summary>
public class MenpaiProvider : Singleton<MenpaiProvider>
{
    private System.Collections.Generic.Dictionary<int, MenpaiCfg> MenpaiCfgs = new System.Collections.Generic.Dictionary<int, MenpaiCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MenpaiCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<MenpaiCfg[]>(jsonString);
            foreach (MenpaiCfg MenpaiCfg in array)
            {
                // Repeated ids keep only the last row read.
                MenpaiCfgs[MenpaiCfg.id] = MenpaiCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MenpaiCfg.json", load_json_str);
    }

    public MenpaiCfg GetConfById(int id)
    {
        if (!MenpaiCfgs.ContainsKey(id))
        {
            return null;
        }
        return MenpaiCfgs[id];
    }

    public MenpaiCfg GetConfByCondition(System.Func<MenpaiCfg, bool> func)
    {

        foreach (MenpaiCfg config in MenpaiCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MenpaiCfg> GetConfListByCondition(System.Func<MenpaiCfg, bool> func)
    {
        System.Collections.Generic.List<MenpaiCfg> ret = new System.Collections.Generic.List<MenpaiCfg>();

        foreach (MenpaiCfg config in MenpaiCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MenpaiCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(MenpaiCfgs.Values);
    }

    /// <summary>
    /// Indexes wugong by menpai level minus one, so level 1 reads the first entry. The player's
    /// menpai id must have a row, and the level must be from 1 up to the number of wugong entries.
    /// Otherwise the lookup or the indexing throws instead of returning null.
    /// </summary>
    public System.Collections.Generic.List<int> GetMenpaiWugongInfos()
    {
        MenpaiCfg config = GetConfById(Singleton<PlayerManager>.Instance.GetMenpai());
        int level_config = Singleton<PlayerManager>.Instance.GetMenpaiLevel();
        return config.wugong[level_config - 1];
    }
}
