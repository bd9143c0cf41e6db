/*
 * Holds the TraceDescCfg table in memory. init asks the asset manager to load TraceDescCfg.json,
 * and its callback parses the text as an array and files each entry under its id. The lookups read
 * only that dictionary, so they find nothing until the callback has run, and an unknown id gives
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class TraceDescProvider : Singleton<TraceDescProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (TraceDescCfg entity in JsonMapper.ToObject<TraceDescCfg[]>(jsonString))
            {
                // The indexer assignment is used rather than Add, so a repeated id keeps the later
                // entry instead of throwing.
                this.TraceDescCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("TraceDescCfg.json", entities);
    }

    public TraceDescCfg GetConfById(int id)
    {
        if (!this.TraceDescCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.TraceDescCfgs[id];
    }

    public TraceDescCfg GetConfByCondition(Func<TraceDescCfg, bool> func)
    {
        foreach (TraceDescCfg cfg in TraceDescCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<TraceDescCfg> GetConfListByCondition(Func<TraceDescCfg, bool> func)
    {
        List<TraceDescCfg> cfgs = new List<TraceDescCfg>();
        foreach (TraceDescCfg cfg in TraceDescCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<TraceDescCfg> GetAllConfig()
    {
        return TraceDescCfgs.Values.ToList();
    }

    private Dictionary<int, TraceDescCfg> TraceDescCfgs = new Dictionary<int, TraceDescCfg>();
}
