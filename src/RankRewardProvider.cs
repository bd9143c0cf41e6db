/*
 * Loads rank reward records from their JSON asset into a dictionary keyed by id and serves them by
 * id, by the first or all records that pass a predicate, or as a complete list. Nothing is found
 * until init has filled the map.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class RankRewardProvider : Singleton<RankRewardProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            RankRewardCfg[] configs = JsonMapper.ToObject<RankRewardCfg[]>(jsonString);
            foreach (RankRewardCfg config in configs)
            {
                RankRewardCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("RankRewardCfg.json", action);
    }

    public RankRewardCfg GetConfById(int id)
    {
        if (!RankRewardCfgs.ContainsKey(id))
            return null;
        return RankRewardCfgs[id];
    }

    public RankRewardCfg GetConfByCondition(Func<RankRewardCfg, bool> func)
    {
        foreach (RankRewardCfg config in RankRewardCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<RankRewardCfg> GetConfListByCondition(Func<RankRewardCfg, bool> func)
    {
        List<RankRewardCfg> tempList = new List<RankRewardCfg>();
        foreach (RankRewardCfg config in RankRewardCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<RankRewardCfg> GetAllConfig()
    {
        // Builds a new list on each call, so adding to or removing from it leaves the stored map
        // unchanged.
        return RankRewardCfgs.Values.ToList();
    }

    private Dictionary<int, RankRewardCfg> RankRewardCfgs = new Dictionary<int, RankRewardCfg>();
}
