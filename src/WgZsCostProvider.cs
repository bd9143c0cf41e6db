/*
 * Caches the WgZsCostCfg table. init passes a callback that parses WgZsCostCfg.json as an array
 * and stores each row by id. Every query method reads only that dictionary, so it is empty until
 * the callback has run, and an id that is not present gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WgZsCostProvider : Singleton<WgZsCostProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WgZsCostCfg entity in JsonMapper.ToObject<WgZsCostCfg[]>(jsonString))
            {
                this.WgZsCostCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WgZsCostCfg.json", entities);
    }

    public WgZsCostCfg GetConfById(int id)
    {
        if (!this.WgZsCostCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WgZsCostCfgs[id];
    }

    public WgZsCostCfg GetConfByCondition(Func<WgZsCostCfg, bool> func)
    {
        foreach (WgZsCostCfg cfg in WgZsCostCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WgZsCostCfg> GetConfListByCondition(Func<WgZsCostCfg, bool> func)
    {
        List<WgZsCostCfg> cfgs = new List<WgZsCostCfg>();
        foreach (WgZsCostCfg cfg in WgZsCostCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    /// <summary>
    /// Copies the values into a new list. The list is a snapshot, but the config objects in it are
    /// the same ones the table holds.
    /// </summary>
    public List<WgZsCostCfg> GetAllConfig()
    {
        return WgZsCostCfgs.Values.ToList();
    }

    private Dictionary<int, WgZsCostCfg> WgZsCostCfgs = new Dictionary<int, WgZsCostCfg>();
}
