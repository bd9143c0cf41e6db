/*
 * Loads product records from their JSON text asset into a private dictionary keyed by id, then
 * answers lookups by id, by predicate or as a full list. init has to populate the map before any
 * query; until then lookups return null or an empty list.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class ProductProvider : Singleton<ProductProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            ProductCfg[] configs = JsonMapper.ToObject<ProductCfg[]>(jsonString);
            foreach (ProductCfg config in configs)
            {
                // Assigning through the indexer lets a later record with a repeated id replace the
                // earlier one instead of throwing, and a second init adds to the map without
                // clearing it.
                ProductCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("ProductCfg.json", action);
    }

    public ProductCfg GetConfById(int id)
    {
        if (!ProductCfgs.ContainsKey(id))
            return null;
        return ProductCfgs[id];
    }

    public ProductCfg GetConfByCondition(Func<ProductCfg, bool> func)
    {
        foreach (ProductCfg config in ProductCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<ProductCfg> GetConfListByCondition(Func<ProductCfg, bool> func)
    {
        List<ProductCfg> tempList = new List<ProductCfg>();
        foreach (ProductCfg config in ProductCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<ProductCfg> GetAllConfig()
    {
        return ProductCfgs.Values.ToList();
    }

    private Dictionary<int, ProductCfg> ProductCfgs = new Dictionary<int, ProductCfg>();
}
