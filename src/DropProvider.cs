/*
 * Holds drop configuration records keyed by id, populated by init from DropCfg.json. Lookups by
 * id, by predicate or for the full set all read the single dictionary that init fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DropProvider :Singleton<DropProvider>
{
    private Dictionary<int,DropCfg> DropCfgs = new Dictionary<int, DropCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(DropCfg cfg in LitJson.JsonMapper.ToObject<DropCfg[]>(jsonString))
            {
                // Indexer assignment, so the last duplicate id wins.
                DropCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("DropCfg.json", completedCallback);
    }

    /// <summary>
    /// ContainsKey guards the lookup so a missing id gives null.
    /// </summary>
    public DropCfg GetConfById(int id)
    {
        if (!DropCfgs.ContainsKey(id))
            return null;
        return DropCfgs[id];
    }
    
    public DropCfg GetConfByCondition(Func<DropCfg, bool> func)
    {
        foreach (var conf in DropCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// Returns an empty list rather than null when nothing matches.
    /// </summary>
    public List<DropCfg> GetConfListByCondition(Func<DropCfg, bool> func)
    {
        var confList = new List<DropCfg>();
        foreach (var conf in DropCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    public List<DropCfg> GetAllConfig()
    {
        return DropCfgs.Values.ToList();
    }
}
