/*
 * Loads ZhenfaCfg.json into a dictionary keyed by id and serves lookups from it. The getters
 * depend on init having filled the table. They return null for an unknown id or an unmatched
 * predicate, and new lists otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class ZhenfaProvider : Singleton<ZhenfaProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (ZhenfaCfg entity in JsonMapper.ToObject<ZhenfaCfg[]>(jsonString))
            {
                this.ZhenfaCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("ZhenfaCfg.json", entities);
    }

    public ZhenfaCfg GetConfById(int id)
    {
        if (!this.ZhenfaCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.ZhenfaCfgs[id];
    }

    /// <summary>
    /// Useful for finding one entry by a field other than id. When several entries match, which one
    /// comes back depends on dictionary enumeration order.
    /// </summary>
    public ZhenfaCfg GetConfByCondition(Func<ZhenfaCfg, bool> func)
    {
        foreach (ZhenfaCfg cfg in ZhenfaCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<ZhenfaCfg> GetConfListByCondition(Func<ZhenfaCfg, bool> func)
    {
        List<ZhenfaCfg> cfgs = new List<ZhenfaCfg>();
        foreach (ZhenfaCfg cfg in ZhenfaCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<ZhenfaCfg> GetAllConfig()
    {
        return ZhenfaCfgs.Values.ToList();
    }

    private Dictionary<int, ZhenfaCfg> ZhenfaCfgs = new Dictionary<int, ZhenfaCfg>();
}
