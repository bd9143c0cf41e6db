/// <summary>
/// Loads LevelCfg.json keyed by id and adds helpers built on it. The level code here looks rows up
/// with a player level as the id. The helpers group rows by stepLevel and read the current player's
/// row through PlayerManager's level.
/// </summary>
public class LevelProvider : Singleton<LevelProvider>
{
    private System.Collections.Generic.Dictionary<int, LevelCfg> LevelCfgs = new System.Collections.Generic.Dictionary<int, LevelCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            LevelCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<LevelCfg[]>(jsonString);
            foreach (LevelCfg LevelCfg in array)
            {
                LevelCfgs[LevelCfg.id] = LevelCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("LevelCfg.json", load_json_str);
    }

    public LevelCfg GetConfById(int id)
    {
        if (!LevelCfgs.ContainsKey(id))
        {
            return null;
        }
        return LevelCfgs[id];
    }

    public LevelCfg GetConfByCondition(System.Func<LevelCfg, bool> func)
    {

        foreach (LevelCfg config in LevelCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<LevelCfg> GetConfListByCondition(System.Func<LevelCfg, bool> func)
    {
        System.Collections.Generic.List<LevelCfg> ret = new System.Collections.Generic.List<LevelCfg>();

        foreach (LevelCfg config in LevelCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<LevelCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(LevelCfgs.Values);
    }

    /// <summary>
    /// Splits the rows into runs of consecutive entries that share a stepLevel, in GetAllConfig
    /// order. A new inner list starts whenever stepLevel changes, so equal stepLevel values that
    /// are not adjacent land in separate groups. Example: stepLevels 1,1,2,2,2,3 give three lists
    /// of sizes 2, 3 and 1.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<LevelCfg>> GetAllStepConfig()
    {
        System.Collections.Generic.List<System.Collections.Generic.List<LevelCfg>> ret_data = new System.Collections.Generic.List<System.Collections.Generic.List<LevelCfg>>();
        // Starts at -1 so that the first row's stepLevel differs from it and opens the first
        // group.
        int cur_collum = -1;
        for (int row = 0; row < GetAllConfig().Count; row++)
        {
            LevelCfg config = GetAllConfig()[row];
            if (cur_collum != config.stepLevel)
            {
                cur_collum = config.stepLevel;
                System.Collections.Generic.List<LevelCfg> new_data = new System.Collections.Generic.List<LevelCfg>();
                ret_data.Add(new_data);
            }
            // Each row joins the group that was opened most recently.
            ret_data[ret_data.Count - 1].Add(config);
        }
        return ret_data;
    }

    public int GetCurrentYueliStep()
    {
        // Uses the player's current level as the LevelCfg id and returns 0 when that level has no
        // row.
        LevelCfg config = Singleton<LevelProvider>.Instance.GetConfById(Singleton<PlayerManager>.Instance.GetLevel());
        if (config == null)
        {
            return 0;
        }
        return config.stepLevel;
    }

    public string GetCurrentYueliDesc()
    {
        LevelCfg config = Singleton<LevelProvider>.Instance.GetConfById(Singleton<PlayerManager>.Instance.GetLevel());
        if (config == null)
        {
            // A missing row gives an empty description rather than null.
            return "";
        }
        return config.desc;
    }
}
