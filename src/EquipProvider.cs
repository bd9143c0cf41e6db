/*
 * Holds equipment configuration records keyed by id, read from EquipCfg.json by init. Callers can
 * look them up by id, filter them by predicate or list them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class EquipProvider :Singleton<EquipProvider>
{
    private Dictionary<int,EquipCfg> EquipCfgs = new Dictionary<int, EquipCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(EquipCfg cfg in LitJson.JsonMapper.ToObject<EquipCfg[]>(jsonString))
            {
                // Indexer assignment, so a duplicate id keeps the last record.
                EquipCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("EquipCfg.json", completedCallback);
    }

    public EquipCfg GetConfById(int id)
    {
        if (!EquipCfgs.ContainsKey(id))
            return null;
        return EquipCfgs[id];
    }
    
    /// <summary>
    /// First predicate match in dictionary enumeration order; null when none matches.
    /// </summary>
    public EquipCfg GetConfByCondition(Func<EquipCfg, bool> func)
    {
        foreach (var conf in EquipCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<EquipCfg> GetConfListByCondition(Func<EquipCfg, bool> func)
    {
        var confList = new List<EquipCfg>();
        foreach (var conf in EquipCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// A new list each call; the EquipCfg instances are the stored ones.
    /// </summary>
    public List<EquipCfg> GetAllConfig()
    {
        return EquipCfgs.Values.ToList();
    }
}
