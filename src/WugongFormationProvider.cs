/*
 * Reads WugongFormationCfg.json through the asset manager into a dictionary keyed by each row's
 * id. The lookup methods share that dictionary. GetConfById guards with ContainsKey, so it returns
 * null instead of throwing, and the predicate searches walk every stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WugongFormationProvider : Singleton<WugongFormationProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WugongFormationCfg entity in JsonMapper.ToObject<WugongFormationCfg[]>(jsonString))
            {
                this.WugongFormationCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WugongFormationCfg.json", entities);
    }

    public WugongFormationCfg GetConfById(int id)
    {
        if (!this.WugongFormationCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WugongFormationCfgs[id];
    }

    /// <summary>
    /// A null predicate throws only once there is an entry to test. On an empty table the loop
    /// never calls it, and null comes back.
    /// </summary>
    public WugongFormationCfg GetConfByCondition(Func<WugongFormationCfg, bool> func)
    {
        foreach (WugongFormationCfg cfg in WugongFormationCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WugongFormationCfg> GetConfListByCondition(Func<WugongFormationCfg, bool> func)
    {
        List<WugongFormationCfg> cfgs = new List<WugongFormationCfg>();
        foreach (WugongFormationCfg cfg in WugongFormationCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<WugongFormationCfg> GetAllConfig()
    {
        return WugongFormationCfgs.Values.ToList();
    }

    private Dictionary<int, WugongFormationCfg> WugongFormationCfgs = new Dictionary<int, WugongFormationCfg>();
}
