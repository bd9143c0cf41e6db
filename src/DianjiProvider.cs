/*
 * Loads dianji configuration records keyed by id from DianjiCfg.json and answers lookups by id, by
 * predicate, or for all records.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DianjiProvider :Singleton<DianjiProvider>
{
    private Dictionary<int,DianjiCfg> DianjiCfgs = new Dictionary<int, DianjiCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(DianjiCfg cfg in LitJson.JsonMapper.ToObject<DianjiCfg[]>(jsonString))
            {
                // A duplicate id keeps the last record read.
                DianjiCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("DianjiCfg.json", completedCallback);
    }

    public DianjiCfg GetConfById(int id)
    {
        if (!DianjiCfgs.ContainsKey(id))
            return null;
        return DianjiCfgs[id];
    }
    
    /// <summary>
    /// Stops at the first match in dictionary enumeration order; null if nothing matches.
    /// </summary>
    public DianjiCfg GetConfByCondition(Func<DianjiCfg, bool> func)
    {
        foreach (var conf in DianjiCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<DianjiCfg> GetConfListByCondition(Func<DianjiCfg, bool> func)
    {
        var confList = new List<DianjiCfg>();
        foreach (var conf in DianjiCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// A new list per call, so changing it leaves the stored dictionary intact.
    /// </summary>
    public List<DianjiCfg> GetAllConfig()
    {
        return DianjiCfgs.Values.ToList();
    }
}
