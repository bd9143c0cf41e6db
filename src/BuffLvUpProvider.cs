/*
 * Loads buff level-up records keyed by id from BuffLvUpCfg.json and offers the usual id, predicate
 * and full-list lookups. On top of these, GetUpEffectByTypeAndLevel filters by type, orders by
 * level and picks the record for the highest level threshold the caller has reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BuffLvUpProvider :Singleton<BuffLvUpProvider>
{
    private Dictionary<int,BuffLvUpCfg> BuffLvUpCfgs = new Dictionary<int, BuffLvUpCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(BuffLvUpCfg cfg in LitJson.JsonMapper.ToObject<BuffLvUpCfg[]>(jsonString))
            { 
                // Indexer assignment, so a repeated id replaces the earlier record.
                BuffLvUpCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("BuffLvUpCfg.json", completedCallback);
    }

    public BuffLvUpCfg GetConfById(int id)
    {
        if (!BuffLvUpCfgs.ContainsKey(id))
            return null;
        return BuffLvUpCfgs[id];
    }
    
    public BuffLvUpCfg GetConfByCondition(Func<BuffLvUpCfg, bool> func)
    {
        foreach (var conf in BuffLvUpCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<BuffLvUpCfg> GetConfListByCondition(Func<BuffLvUpCfg, bool> func)
    {
        var confList = new List<BuffLvUpCfg>();
        foreach (var conf in BuffLvUpCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    public List<BuffLvUpCfg> GetAllConfig()
    {
        return BuffLvUpCfgs.Values.ToList();
    }
    
    /// <summary>
    /// Type 0 yields null outright. Otherwise the method takes every record of that type, sorts
    /// them keyed by negated level (higher levels first for an ascending sort) and returns the
    /// first whose level is at or below the given level. For example, levels 1, 5 and 10 with level
    /// 7 give the level-5 record, and level 0 gives null.
    /// </summary>
    public BuffLvUpCfg GetUpEffectByTypeAndLevel(int type,int level)
    {
        if (type == 0)
            return null;
        
        var effects = GetConfListByCondition((e)=> { return e.type == type; });
        GameUtil.SortByFunction(effects, (e) => { return -e.level; });
        for (int i = 0; i < effects.Count; i++)
        {
            if (level >= effects[i].level)
                return effects[i];
        }
        return null;
    }
}
