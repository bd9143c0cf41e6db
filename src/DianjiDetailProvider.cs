/*
 * Keeps dianji detail configuration records keyed by id, filled by init from DianjiDetailCfg.json.
 * Callers can query them by id, by predicate for one or many matches, or as a whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DianjiDetailProvider :Singleton<DianjiDetailProvider>
{
    private Dictionary<int,DianjiDetailCfg> DianjiDetailCfgs = new Dictionary<int, DianjiDetailCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(DianjiDetailCfg cfg in LitJson.JsonMapper.ToObject<DianjiDetailCfg[]>(jsonString))
            {
                // Indexer assignment lets a later duplicate id replace the earlier record.
                DianjiDetailCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("DianjiDetailCfg.json", completedCallback);
    }

    /// <summary>
    /// An unknown id yields null rather than an exception.
    /// </summary>
    public DianjiDetailCfg GetConfById(int id)
    {
        if (!DianjiDetailCfgs.ContainsKey(id))
            return null;
        return DianjiDetailCfgs[id];
    }
    
    public DianjiDetailCfg GetConfByCondition(Func<DianjiDetailCfg, bool> func)
    {
        foreach (var conf in DianjiDetailCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// Empty list, not null, when the predicate rejects every record.
    /// </summary>
    public List<DianjiDetailCfg> GetConfListByCondition(Func<DianjiDetailCfg, bool> func)
    {
        var confList = new List<DianjiDetailCfg>();
        foreach (var conf in DianjiDetailCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// Returns a new list each call; the records are shared with the dictionary.
    /// </summary>
    public List<DianjiDetailCfg> GetAllConfig()
    {
        return DianjiDetailCfgs.Values.ToList();
    }
}
