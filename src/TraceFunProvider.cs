/*
 * Keeps the TraceFunCfg rows from TraceFunCfg.json in a dictionary keyed by id. init hands a parse
 * callback to AssetManager.LoadTextAssetSync, and that callback fills the table that every lookup
 * below reads. Lookups by id or by predicate return null when nothing fits, and the list methods
 * return new lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class TraceFunProvider : Singleton<TraceFunProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (TraceFunCfg entity in JsonMapper.ToObject<TraceFunCfg[]>(jsonString))
            {
                this.TraceFunCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("TraceFunCfg.json", entities);
    }

    public TraceFunCfg GetConfById(int id)
    {
        if (!this.TraceFunCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.TraceFunCfgs[id];
    }

    /// <summary>
    /// Returns the first entry that the predicate accepts, in the dictionary's enumeration order,
    /// or null when nothing matches or the table is empty.
    /// </summary>
    public TraceFunCfg GetConfByCondition(Func<TraceFunCfg, bool> func)
    {
        foreach (TraceFunCfg cfg in TraceFunCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<TraceFunCfg> GetConfListByCondition(Func<TraceFunCfg, bool> func)
    {
        List<TraceFunCfg> cfgs = new List<TraceFunCfg>();
        foreach (TraceFunCfg cfg in TraceFunCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<TraceFunCfg> GetAllConfig()
    {
        return TraceFunCfgs.Values.ToList();
    }

    private Dictionary<int, TraceFunCfg> TraceFunCfgs = new Dictionary<int, TraceFunCfg>();
}
