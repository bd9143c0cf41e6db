/*
 * Stores daily mission reward configuration records keyed by id after init loads
 * DailyMissionRewardCfg.json. The other methods all read that one dictionary to answer lookups by
 * id, by predicate, or for the full set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DailyMissionRewardProvider :Singleton<DailyMissionRewardProvider>
{
    private Dictionary<int,DailyMissionRewardCfg> DailyMissionRewardCfgs = new Dictionary<int, DailyMissionRewardCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(DailyMissionRewardCfg cfg in LitJson.JsonMapper.ToObject<DailyMissionRewardCfg[]>(jsonString))
            {
                // Repeated ids overwrite the earlier entry rather than raising an error.
                DailyMissionRewardCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("DailyMissionRewardCfg.json", completedCallback);
    }

    public DailyMissionRewardCfg GetConfById(int id)
    {
        if (!DailyMissionRewardCfgs.ContainsKey(id))
            return null;
        return DailyMissionRewardCfgs[id];
    }
    
    /// <summary>
    /// Returns the first record the predicate accepts, in dictionary enumeration order, or null
    /// when none does.
    /// </summary>
    public DailyMissionRewardCfg GetConfByCondition(Func<DailyMissionRewardCfg, bool> func)
    {
        foreach (var conf in DailyMissionRewardCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// An empty list comes back, never null, when no record matches.
    /// </summary>
    public List<DailyMissionRewardCfg> GetConfListByCondition(Func<DailyMissionRewardCfg, bool> func)
    {
        var confList = new List<DailyMissionRewardCfg>();
        foreach (var conf in DailyMissionRewardCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// Each call copies the values into a new list that callers may alter freely.
    /// </summary>
    public List<DailyMissionRewardCfg> GetAllConfig()
    {
        return DailyMissionRewardCfgs.Values.ToList();
    }
}
