/*
 * Holds attribute-name configuration records keyed by id. init fills them from the
 * AttrNameCfg.json text asset. The records can then be looked up by id, found by predicate or
 * listed in full. Lookups see only what the load callback has stored, so before it runs they
 * return null, an empty list or the fallback text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class AttrNameProvider :Singleton<AttrNameProvider>
{
    private Dictionary<int,AttrNameCfg> AttrNameCfgs = new Dictionary<int, AttrNameCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(AttrNameCfg cfg in LitJson.JsonMapper.ToObject<AttrNameCfg[]>(jsonString))
            {
                // Indexer assignment rather than Add, so a repeated id in the JSON replaces the
                // earlier record instead of throwing.
                AttrNameCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("AttrNameCfg.json", completedCallback);
    }

    public AttrNameCfg GetConfById(int id)
    {
        if (!AttrNameCfgs.ContainsKey(id))
            return null;
        return AttrNameCfgs[id];
    }
    
    /// <summary>
    /// Returns the first record the predicate accepts, in dictionary enumeration order, or null
    /// when none does.
    /// </summary>
    public AttrNameCfg GetConfByCondition(Func<AttrNameCfg, bool> func)
    {
        foreach (var conf in AttrNameCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<AttrNameCfg> GetConfListByCondition(Func<AttrNameCfg, bool> func)
    {
        var confList = new List<AttrNameCfg>();
        foreach (var conf in AttrNameCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// A missing id gives a fixed placeholder text rather than null, so display code needs no null
    /// check for unknown ids.
    /// </summary>
    public string GetAttrDescById(int id)
    {
        var conf = GetConfById(id);
        if (conf == null)
            return "未知";
        return conf.name;
    }
    
    public List<AttrNameCfg> GetAllConfig()
    {
        return AttrNameCfgs.Values.ToList();
    }
}
