/*
 * Stores boss mission configuration records keyed by id once init has loaded BossMissionCfg.json.
 * Callers then fetch a single record by id, the first or all records matching a predicate, or
 * every record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BossMissionProvider :Singleton<BossMissionProvider>
{
    private Dictionary<int,BossMissionCfg> BossMissionCfgs = new Dictionary<int, BossMissionCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(BossMissionCfg cfg in LitJson.JsonMapper.ToObject<BossMissionCfg[]>(jsonString))
            {
                // Duplicate ids in the JSON do not throw; the last one read wins.
                BossMissionCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("BossMissionCfg.json", completedCallback);
    }

    /// <summary>
    /// ContainsKey is checked first so an unknown id yields null instead of a KeyNotFoundException.
    /// </summary>
    public BossMissionCfg GetConfById(int id)
    {
        if (!BossMissionCfgs.ContainsKey(id))
            return null;
        return BossMissionCfgs[id];
    }
    
    public BossMissionCfg GetConfByCondition(Func<BossMissionCfg, bool> func)
    {
        foreach (var conf in BossMissionCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// Always returns a list, empty rather than null when no record matches.
    /// </summary>
    public List<BossMissionCfg> GetConfListByCondition(Func<BossMissionCfg, bool> func)
    {
        var confList = new List<BossMissionCfg>();
        foreach (var conf in BossMissionCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    public List<BossMissionCfg> GetAllConfig()
    {
        return BossMissionCfgs.Values.ToList();
    }
}
