/*
 * Stores elite chapter configuration records keyed by id once init has read EliteChapterCfg.json.
 * Callers fetch single records by id or predicate, or lists of matches or of everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class EliteChapterProvider :Singleton<EliteChapterProvider>
{
    private Dictionary<int,EliteChapterCfg> EliteChapterCfgs = new Dictionary<int, EliteChapterCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(EliteChapterCfg cfg in LitJson.JsonMapper.ToObject<EliteChapterCfg[]>(jsonString))
            {
                // A repeated id silently replaces the earlier record.
                EliteChapterCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("EliteChapterCfg.json", completedCallback);
    }

    public EliteChapterCfg GetConfById(int id)
    {
        if (!EliteChapterCfgs.ContainsKey(id))
            return null;
        return EliteChapterCfgs[id];
    }
    
    /// <summary>
    /// First record accepted by the predicate in dictionary enumeration order, or null.
    /// </summary>
    public EliteChapterCfg GetConfByCondition(Func<EliteChapterCfg, bool> func)
    {
        foreach (var conf in EliteChapterCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// Never null; empty when no record passes the predicate.
    /// </summary>
    public List<EliteChapterCfg> GetConfListByCondition(Func<EliteChapterCfg, bool> func)
    {
        var confList = new List<EliteChapterCfg>();
        foreach (var conf in EliteChapterCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// Copies the values into a new list on each call.
    /// </summary>
    public List<EliteChapterCfg> GetAllConfig()
    {
        return EliteChapterCfgs.Values.ToList();
    }
}
