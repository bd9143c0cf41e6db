/*
 * Stores the WugongCfg rows from WugongCfg.json in a dictionary keyed by id, filled by the
 * callback that init gives the asset manager. Besides the shared lookups, GetNameByConfId reads
 * one field from the row for an id. That method relies on GetConfById and on the id being present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WugongProvider : Singleton<WugongProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WugongCfg entity in JsonMapper.ToObject<WugongCfg[]>(jsonString))
            {
                this.WugongCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WugongCfg.json", entities);
    }

    public WugongCfg GetConfById(int id)
    {
        if (!this.WugongCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WugongCfgs[id];
    }

    public string GetNameByConfId(int id)
    {
        // GetConfById gives null for an unknown id, so reading name here throws
        // NullReferenceException instead of returning a value.
        return GetConfById(id).name;
    }

    public WugongCfg GetConfByCondition(Func<WugongCfg, bool> func)
    {
        foreach (WugongCfg cfg in WugongCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WugongCfg> GetConfListByCondition(Func<WugongCfg, bool> func)
    {
        List<WugongCfg> cfgs = new List<WugongCfg>();
        foreach (WugongCfg cfg in WugongCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<WugongCfg> GetAllConfig()
    {
        return WugongCfgs.Values.ToList();
    }

    private Dictionary<int, WugongCfg> WugongCfgs = new Dictionary<int, WugongCfg>();
}
