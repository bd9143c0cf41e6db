/*
 * Loads shop refresh cost records from their JSON asset into an id-keyed dictionary and serves
 * them by id, by predicate or as a full list. init fills the map, and every query reads only that
 * map.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class ShopFreshCostProvider : Singleton<ShopFreshCostProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            ShopFreshCostCfg[] configs = JsonMapper.ToObject<ShopFreshCostCfg[]>(jsonString);
            foreach (ShopFreshCostCfg config in configs)
            {
                ShopFreshCostCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("ShopFreshCostCfg.json", action);
    }

    public ShopFreshCostCfg GetConfById(int id)
    {
        // The ContainsKey guard makes a missing id return null where the indexer alone would throw
        // KeyNotFoundException.
        if (!ShopFreshCostCfgs.ContainsKey(id))
            return null;
        return ShopFreshCostCfgs[id];
    }

    public ShopFreshCostCfg GetConfByCondition(Func<ShopFreshCostCfg, bool> func)
    {
        foreach (ShopFreshCostCfg config in ShopFreshCostCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<ShopFreshCostCfg> GetConfListByCondition(Func<ShopFreshCostCfg, bool> func)
    {
        List<ShopFreshCostCfg> tempList = new List<ShopFreshCostCfg>();
        foreach (ShopFreshCostCfg config in ShopFreshCostCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<ShopFreshCostCfg> GetAllConfig()
    {
        return ShopFreshCostCfgs.Values.ToList();
    }

    private Dictionary<int, ShopFreshCostCfg> ShopFreshCostCfgs = new Dictionary<int, ShopFreshCostCfg>();
}
