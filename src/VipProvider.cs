/*
 * Caches VipCfg rows parsed from VipCfg.json, keyed by id. init supplies the parse callback to the
 * asset manager. The getters only read the resulting dictionary and give null or an empty list
 * when nothing fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class VipProvider : Singleton<VipProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (VipCfg entity in JsonMapper.ToObject<VipCfg[]>(jsonString))
            {
                this.VipCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("VipCfg.json", entities);
    }

    public VipCfg GetConfById(int id)
    {
        if (!this.VipCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.VipCfgs[id];
    }

    public VipCfg GetConfByCondition(Func<VipCfg, bool> func)
    {
        foreach (VipCfg cfg in VipCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Builds a new list on every call, empty when nothing matches, so callers can change the list
    /// without touching the table. The config objects in it are still shared with the table.
    /// </summary>
    public List<VipCfg> GetConfListByCondition(Func<VipCfg, bool> func)
    {
        List<VipCfg> cfgs = new List<VipCfg>();
        foreach (VipCfg cfg in VipCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<VipCfg> GetAllConfig()
    {
        return VipCfgs.Values.ToList();
    }

    private Dictionary<int, VipCfg> VipCfgs = new Dictionary<int, VipCfg>();
}
