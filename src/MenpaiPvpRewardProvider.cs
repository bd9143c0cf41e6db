/// <summary>
/// Loads MenpaiPvpRewardCfg.json keyed by id with the usual lookups. It also maps a rank number to
/// the reward row whose rank band contains it. The band search reads the rows in GetAllConfig
/// order, so the order of the dictionary's values decides which row wins when bands overlap.
/// </summary>
public class MenpaiPvpRewardProvider : Singleton<MenpaiPvpRewardProvider>
{
    private System.Collections.Generic.Dictionary<int, MenpaiPvpRewardCfg> MenpaiPvpRewardCfgs = new System.Collections.Generic.Dictionary<int, MenpaiPvpRewardCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MenpaiPvpRewardCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<MenpaiPvpRewardCfg[]>(jsonString);
            foreach (MenpaiPvpRewardCfg MenpaiPvpRewardCfg in array)
            {
                MenpaiPvpRewardCfgs[MenpaiPvpRewardCfg.id] = MenpaiPvpRewardCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MenpaiPvpRewardCfg.json", load_json_str);
    }

    public MenpaiPvpRewardCfg GetConfById(int id)
    {
        if (!MenpaiPvpRewardCfgs.ContainsKey(id))
        {
            return null;
        }
        return MenpaiPvpRewardCfgs[id];
    }

    public MenpaiPvpRewardCfg GetConfByCondition(System.Func<MenpaiPvpRewardCfg, bool> func)
    {

        foreach (MenpaiPvpRewardCfg config in MenpaiPvpRewardCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MenpaiPvpRewardCfg> GetConfListByCondition(System.Func<MenpaiPvpRewardCfg, bool> func)
    {
        System.Collections.Generic.List<MenpaiPvpRewardCfg> ret = new System.Collections.Generic.List<MenpaiPvpRewardCfg>();

        foreach (MenpaiPvpRewardCfg config in MenpaiPvpRewardCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MenpaiPvpRewardCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(MenpaiPvpRewardCfgs.Values);
    }

    /// <summary>
    /// Returns the first row whose band holds rank, or null. A positive rank_end makes the band
    /// closed: rank_begin to rank_end inclusive. A rank_end of zero or less makes it open, covering
    /// every rank from rank_begin upward. Example: rows (1,1), (2,10), (11,0) send rank 5 to the
    /// second row and rank 500 to the third.
    /// </summary>
    public MenpaiPvpRewardCfg GetConfByRank(int rank)
    {
        for (int i = 0; i < GetAllConfig().Count; i++)
        {
            MenpaiPvpRewardCfg config = GetAllConfig()[i];
            if (config.rank_end > 0)
            {
                if (rank >= config.rank_begin && rank <= config.rank_end)
                {
                    return config;
                }
            }
            else
            {
                // Because the first hit wins, an open band scanned before an overlapping bounded
                // band takes the shared ranks.
                if (rank >= config.rank_begin)
                {
                    return config;
                }
            }
        }

        return null;
    }
}
