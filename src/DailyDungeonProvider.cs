/*
 * Holds daily dungeon configuration records keyed by id, read from DailyDungeonCfg.json in init.
 * Callers can look one up by id, filter by predicate or list them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DailyDungeonProvider :Singleton<DailyDungeonProvider>
{
    private Dictionary<int,DailyDungeonCfg> DailyDungeonCfgs = new Dictionary<int, DailyDungeonCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(DailyDungeonCfg cfg in LitJson.JsonMapper.ToObject<DailyDungeonCfg[]>(jsonString))
            {
                // Indexer assignment, so the last record with a given id is the one kept.
                DailyDungeonCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("DailyDungeonCfg.json", completedCallback);
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public DailyDungeonCfg GetConfById(int id)
    {
        if (!DailyDungeonCfgs.ContainsKey(id))
            return null;
        return DailyDungeonCfgs[id];
    }
    
    /// <summary>
    /// First predicate match in dictionary enumeration order, or null.
    /// </summary>
    public DailyDungeonCfg GetConfByCondition(Func<DailyDungeonCfg, bool> func)
    {
        foreach (var conf in DailyDungeonCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<DailyDungeonCfg> GetConfListByCondition(Func<DailyDungeonCfg, bool> func)
    {
        var confList = new List<DailyDungeonCfg>();
        foreach (var conf in DailyDungeonCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// A fresh list per call; the records inside are the stored instances.
    /// </summary>
    public List<DailyDungeonCfg> GetAllConfig()
    {
        return DailyDungeonCfgs.Values.ToList();
    }
}
