/*
 * Caches ZhenfaAttrCfg rows from ZhenfaAttrCfg.json by id. The parse step runs as a callback given
 * to the asset manager by init. The lookups share the resulting dictionary: direct by id, first
 * match or all matches by predicate, or every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class ZhenfaAttrProvider : Singleton<ZhenfaAttrProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (ZhenfaAttrCfg entity in JsonMapper.ToObject<ZhenfaAttrCfg[]>(jsonString))
            {
                this.ZhenfaAttrCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("ZhenfaAttrCfg.json", entities);
    }

    public ZhenfaAttrCfg GetConfById(int id)
    {
        if (!this.ZhenfaAttrCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.ZhenfaAttrCfgs[id];
    }

    public ZhenfaAttrCfg GetConfByCondition(Func<ZhenfaAttrCfg, bool> func)
    {
        foreach (ZhenfaAttrCfg cfg in ZhenfaAttrCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Scans every entry and keeps all matches. An empty list, not null, means nothing matched.
    /// </summary>
    public List<ZhenfaAttrCfg> GetConfListByCondition(Func<ZhenfaAttrCfg, bool> func)
    {
        List<ZhenfaAttrCfg> cfgs = new List<ZhenfaAttrCfg>();
        foreach (ZhenfaAttrCfg cfg in ZhenfaAttrCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<ZhenfaAttrCfg> GetAllConfig()
    {
        return ZhenfaAttrCfgs.Values.ToList();
    }

    private Dictionary<int, ZhenfaAttrCfg> ZhenfaAttrCfgs = new Dictionary<int, ZhenfaAttrCfg>();
}
