/*
 * Loads the WugongStrenCostCfg table, where each row is keyed by a level id and carries six cost
 * columns, cost1 to cost6. Besides the shared lookups, GetStrenNeedStudyPoint walks consecutive
 * level rows and adds the column chosen by quality, giving the total cost of several steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class WugongStrenCostProvider : Singleton<WugongStrenCostProvider>
{
    public void init()
    {
        Action<string> entities = (jsonString) => {
            foreach (WugongStrenCostCfg entity in JsonMapper.ToObject<WugongStrenCostCfg[]>(jsonString))
            {
                this.WugongStrenCostCfgs[entity.id] = entity;
            }
        };

        AssetManager.instance.LoadTextAssetSync("WugongStrenCostCfg.json", entities);
    }

    public WugongStrenCostCfg GetConfById(int id)
    {
        if (!this.WugongStrenCostCfgs.ContainsKey(id))
        {
            return null;
        }
        return this.WugongStrenCostCfgs[id];
    }

    public WugongStrenCostCfg GetConfByCondition(Func<WugongStrenCostCfg, bool> func)
    {
        foreach (WugongStrenCostCfg cfg in WugongStrenCostCfgs.Values)
        {
            if (func(cfg))
            {
                return cfg;
            }
        }
        
        return null;
    }

    public List<WugongStrenCostCfg> GetConfListByCondition(Func<WugongStrenCostCfg, bool> func)
    {
        List<WugongStrenCostCfg> cfgs = new List<WugongStrenCostCfg>();
        foreach (WugongStrenCostCfg cfg in WugongStrenCostCfgs.Values)
        {
            if (func(cfg))
            {
                cfgs.Add(cfg);
            }
        }
        
        return cfgs;
    }

    /// <summary>
    /// Adds up the cost of upLevel successive steps, reading the rows whose ids are currentLevel,
    /// currentLevel + 1 and so on. quality picks which cost column is added.
    /// </summary>
    public int GetStrenNeedStudyPoint(int currentLevel, int quality, int upLevel = 1)
    {
        int result = 0;
        
        // An upLevel of 0 or less skips the loop and returns 0. Example: currentLevel 3, upLevel 2
        // and quality 2 add cost2 of row 3 and of row 4, say 100 + 150 = 250.
        for (int i = 0; i < upLevel; i++)
        {
            WugongStrenCostCfg cfg = GetConfById(currentLevel + i);
            // A missing row adds nothing instead of failing, so steps past the end of the table
            // cost 0.
            if (cfg != null)
            {
                // A quality outside 1 to 6 matches no case, so that step adds 0.
                switch (quality)
                {
                    case 1:
                        result += cfg.cost1;
                        break;
                    case 2:
                        result += cfg.cost2;
                        break;
                    case 3:
                        result += cfg.cost3;
                        break;
                    case 4:
                        result += cfg.cost4;
                        break;
                    case 5:
                        result += cfg.cost5;
                        break;
                    case 6:
                        result += cfg.cost6;
                        break;
                }
            }
        }
        
        return result;
    }

    public List<WugongStrenCostCfg> GetAllConfig()
    {
        return WugongStrenCostCfgs.Values.ToList();
    }

    private Dictionary<int, WugongStrenCostCfg> WugongStrenCostCfgs = new Dictionary<int, WugongStrenCostCfg>();
}
