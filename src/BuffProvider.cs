/*
 * Keeps buff configuration records keyed by id, loaded from BuffCfg.json by init. Callers can then
 * look one up by id or search by predicate for the first or all matches.
 */
using System;
using System.Collections.Generic;

public class BuffProvider :Singleton<BuffProvider>
{
    private Dictionary<int,BuffCfg> BuffCfgs = new Dictionary<int, BuffCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(BuffCfg cfg in LitJson.JsonMapper.ToObject<BuffCfg[]>(jsonString))
            { 
                // A repeated id overwrites rather than throws.
                BuffCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("BuffCfg.json", completedCallback);
    }

    public BuffCfg GetConfById(int id)
    {
        if (!BuffCfgs.ContainsKey(id))
            return null;
        return BuffCfgs[id];
    }
    
    /// <summary>
    /// Returns the first record accepted by the predicate, in dictionary enumeration order, or
    /// null.
    /// </summary>
    public BuffCfg GetConfByCondition(Func<BuffCfg, bool> func)
    {
        foreach (var conf in BuffCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// Yields an empty list, not null, when nothing matches.
    /// </summary>
    public List<BuffCfg> GetConfListByCondition(Func<BuffCfg, bool> func)
    {
        var confList = new List<BuffCfg>();
        foreach (var conf in BuffCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
}
