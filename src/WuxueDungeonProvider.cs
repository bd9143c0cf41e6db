/*
 * Parses WuxueDungeonCfg.json into a dictionary keyed by id, by way of the callback that init
 * hands to the asset manager. The query methods read that dictionary only. They return null for an
 * absent id or an unmatched predicate, and a new list for the list queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WuxueDungeonProvider : Singleton<WuxueDungeonProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WuxueDungeonCfg entity in JsonMapper.ToObject<WuxueDungeonCfg[]>(jsonString))
            {
                // Rows are keyed by their id field, so GetConfById expects that id, not a position
                // in the JSON array.
                this.WuxueDungeonCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WuxueDungeonCfg.json", entities);
    }

    public WuxueDungeonCfg GetConfById(int id)
    {
        if (!this.WuxueDungeonCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WuxueDungeonCfgs[id];
    }

    public WuxueDungeonCfg GetConfByCondition(Func<WuxueDungeonCfg, bool> func)
    {
        foreach (WuxueDungeonCfg cfg in WuxueDungeonCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WuxueDungeonCfg> GetConfListByCondition(Func<WuxueDungeonCfg, bool> func)
    {
        List<WuxueDungeonCfg> cfgs = new List<WuxueDungeonCfg>();
        foreach (WuxueDungeonCfg cfg in WuxueDungeonCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<WuxueDungeonCfg> GetAllConfig()
    {
        return WuxueDungeonCfgs.Values.ToList();
    }

    private Dictionary<int, WuxueDungeonCfg> WuxueDungeonCfgs = new Dictionary<int, WuxueDungeonCfg>();
}
