/*
 * Holds the ZhenfaCostCfg table from ZhenfaCostCfg.json, keyed by id. init registers the parse
 * callback with the asset manager. The other methods answer only from the dictionary that callback
 * fills, giving null for an unknown id and new lists for the list queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class ZhenfaCostProvider : Singleton<ZhenfaCostProvider>
{
    /// <summary>
    /// The loader receives the parse step as a callback. The table stays empty until that callback
    /// runs, and each call of init adds to the dictionary without clearing it.
    /// </summary>
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (ZhenfaCostCfg entity in JsonMapper.ToObject<ZhenfaCostCfg[]>(jsonString))
            {
                this.ZhenfaCostCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("ZhenfaCostCfg.json", entities);
    }

    public ZhenfaCostCfg GetConfById(int id)
    {
        if (!this.ZhenfaCostCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.ZhenfaCostCfgs[id];
    }

    public ZhenfaCostCfg GetConfByCondition(Func<ZhenfaCostCfg, bool> func)
    {
        foreach (ZhenfaCostCfg cfg in ZhenfaCostCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<ZhenfaCostCfg> GetConfListByCondition(Func<ZhenfaCostCfg, bool> func)
    {
        List<ZhenfaCostCfg> cfgs = new List<ZhenfaCostCfg>();
        foreach (ZhenfaCostCfg cfg in ZhenfaCostCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<ZhenfaCostCfg> GetAllConfig()
    {
        return ZhenfaCostCfgs.Values.ToList();
    }

    private Dictionary<int, ZhenfaCostCfg> ZhenfaCostCfgs = new Dictionary<int, ZhenfaCostCfg>();
}
