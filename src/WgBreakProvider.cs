/*
 * Loads WgBreakCfg.json through the asset manager and keeps each parsed row in a dictionary under
 * its id. The lookups then answer from that dictionary: by id with null for an unknown key, by
 * predicate for the first match or for all matches, or as a full copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WgBreakProvider : Singleton<WgBreakProvider>
{
    /// <summary>
    /// Calling init again re-parses the file and overwrites rows by id, but it never clears the
    /// dictionary, so rows dropped from the file would stay.
    /// </summary>
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WgBreakCfg entity in JsonMapper.ToObject<WgBreakCfg[]>(jsonString))
            {
                this.WgBreakCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WgBreakCfg.json", entities);
    }

    public WgBreakCfg GetConfById(int id)
    {
        if (!this.WgBreakCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WgBreakCfgs[id];
    }

    public WgBreakCfg GetConfByCondition(Func<WgBreakCfg, bool> func)
    {
        foreach (WgBreakCfg cfg in WgBreakCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WgBreakCfg> GetConfListByCondition(Func<WgBreakCfg, bool> func)
    {
        List<WgBreakCfg> cfgs = new List<WgBreakCfg>();
        foreach (WgBreakCfg cfg in WgBreakCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<WgBreakCfg> GetAllConfig()
    {
        return WgBreakCfgs.Values.ToList();
    }

    private Dictionary<int, WgBreakCfg> WgBreakCfgs = new Dictionary<int, WgBreakCfg>();
}
