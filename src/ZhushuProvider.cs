/*
 * Keeps ZhushuCfg rows from ZhushuCfg.json in a dictionary keyed by id, filled by init's parse
 * callback. Besides the shared lookups, GetDianjiZhushuAttrsById gathers one row's nine per-grid
 * attribute lists into a single list. That method depends on the id being present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class ZhushuProvider : Singleton<ZhushuProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (ZhushuCfg entity in JsonMapper.ToObject<ZhushuCfg[]>(jsonString))
            {
                this.zhushuCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("ZhushuCfg.json", entities);
    }

    public ZhushuCfg GetConfById(int id)
    {
        if (!this.zhushuCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.zhushuCfgs[id];
    }

    public ZhushuCfg GetConfByCondition(Func<ZhushuCfg, bool> func)
    {
        foreach (ZhushuCfg cfg in zhushuCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<ZhushuCfg> GetConfListByCondition(Func<ZhushuCfg, bool> func)
    {
        List<ZhushuCfg> cfgs = new List<ZhushuCfg>();
        foreach (ZhushuCfg cfg in zhushuCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<ZhushuCfg> GetAllConfig()
    {
        return zhushuCfgs.Values.ToList();
    }

    /// <summary>
    /// 通过id获取各点属性加成加成的属性
    /// </summary>
    public List<List<AttributeKV>> GetDianjiZhushuAttrsById(int id)
    {
        // An unknown id makes cfg null, and the initializer below then throws
        // NullReferenceException.
        var cfg = Singleton<ZhushuProvider>.Instance.GetConfById(id);
        
        // Index 0 holds grid1_attr, up to index 8 for grid9_attr. The outer list is new, but the
        // inner lists are the config's own, so changing them changes the cached config.
        return new List<List<AttributeKV>>
        {
            cfg.grid1_attr, cfg.grid2_attr,cfg.grid3_attr,
            cfg.grid4_attr,cfg.grid5_attr,cfg.grid6_attr,
            cfg.grid7_attr, cfg.grid8_attr, cfg.grid9_attr,
        };
    }

    private Dictionary<int, ZhushuCfg> zhushuCfgs = new Dictionary<int, ZhushuCfg>();
}
