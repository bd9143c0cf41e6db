/*
 * Holds the WugongJJCostCfg table loaded from WugongJJCostCfg.json, keyed by id, with the usual
 * lookups. Two extra methods turn a level into a bonus by summing the first level entries of a
 * row's attr_add or weili_add array. Both methods default to row 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WugongJJCostProvider : Singleton<WugongJJCostProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WugongJJCostCfg entity in JsonMapper.ToObject<WugongJJCostCfg[]>(jsonString))
            {
                this.WugongJJCostCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WugongJJCostCfg.json", entities);
    }

    public WugongJJCostCfg GetConfById(int id)
    {
        if (!this.WugongJJCostCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WugongJJCostCfgs[id];
    }

    public WugongJJCostCfg GetConfByCondition(Func<WugongJJCostCfg, bool> func)
    {
        foreach (WugongJJCostCfg cfg in WugongJJCostCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WugongJJCostCfg> GetConfListByCondition(Func<WugongJJCostCfg, bool> func)
    {
        List<WugongJJCostCfg> cfgs = new List<WugongJJCostCfg>();
        foreach (WugongJJCostCfg cfg in WugongJJCostCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    public List<WugongJJCostCfg> GetAllConfig()
    {
        return WugongJJCostCfgs.Values.ToList();
    }

    /// <summary>
    /// 获取境界对属性的加成属性
    /// </summary>
    /// <param name="level">等级</param>
    public int GetAddAttrPercent(int level, int id = 1)
    {
        // A missing row yields 0 rather than an error.
        WugongJJCostCfg cfg = GetConfById(id);
        if (cfg == null)
        {
            return 0;
        }

        // Levels outside 0 to 10 give 0. Level 0 passes this check, but the loop then runs zero
        // times, so it also gives 0. attr_add must hold at least level entries.
        if (level < 0 || level > 10)
        {
            return 0;
        }
        
        int result = 0;
        // This is a cumulative sum. With attr_add starting 5, 5, 10 and level 3, the result is 5 +
        // 5 + 10 = 20.
        for (int i = 0; i < level; i ++)
        {
            result += cfg.attr_add[i];
        }
        return result;
    }

    /// <summary>
    /// 获取境界对属性的加成属性
    /// </summary>
    /// <param name="level">等级</param>
    public int GetAddAttrWeiLiPercent(int level, int id = 1)
    {
        WugongJJCostCfg cfg = GetConfById(id);
        if (cfg == null)
        {
            return 0;
        }

        if (level < 0 || level > 10)
        {
            return 0;
        }
        
        int result = 0;
        // This is the same cumulative sum over weili_add instead of attr_add, with the same bounds
        // and fallbacks as above.
        for (int i = 0; i < level; i ++)
        {
            result += cfg.weili_add[i];
        }
        return result;
    }

    private Dictionary<int, WugongJJCostCfg> WugongJJCostCfgs = new Dictionary<int, WugongJJCostCfg>();
}
