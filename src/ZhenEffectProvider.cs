/*
 * Keeps ZhenEffectCfg rows from ZhenEffectCfg.json in memory, indexed by id. init must have had
 * its parse callback run before the lookups can find anything. After that, each getter reads the
 * same dictionary and copies nothing but the list it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class ZhenEffectProvider : Singleton<ZhenEffectProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (ZhenEffectCfg entity in JsonMapper.ToObject<ZhenEffectCfg[]>(jsonString))
            {
                this.ZhenEffectCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("ZhenEffectCfg.json", entities);
    }

    public ZhenEffectCfg GetConfById(int id)
    {
        // ContainsKey is checked first so that an unknown id returns null instead of the
        // KeyNotFoundException the indexer would throw.
        if (!this.ZhenEffectCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.ZhenEffectCfgs[id];
    }

    public ZhenEffectCfg GetConfByCondition(Func<ZhenEffectCfg, bool> func)
    {
        foreach (ZhenEffectCfg cfg in ZhenEffectCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<ZhenEffectCfg> GetConfListByCondition(Func<ZhenEffectCfg, bool> func)
    {
        List<ZhenEffectCfg> cfgs = new List<ZhenEffectCfg>();
        foreach (ZhenEffectCfg cfg in ZhenEffectCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<ZhenEffectCfg> GetAllConfig()
    {
        return ZhenEffectCfgs.Values.ToList();
    }

    private Dictionary<int, ZhenEffectCfg> ZhenEffectCfgs = new Dictionary<int, ZhenEffectCfg>();
}
