/*
 * Reads QizhenMaiItemCfg records from their JSON asset into an id-keyed dictionary and serves them
 * by id, by the first or all records that match a predicate, or as a full list. Every query reads
 * the same map that init fills.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class QizhenMaiItemProvider : Singleton<QizhenMaiItemProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            QizhenMaiItemCfg[] configs = JsonMapper.ToObject<QizhenMaiItemCfg[]>(jsonString);
            foreach (QizhenMaiItemCfg config in configs)
            {
                // A duplicate id overwrites the earlier record rather than throwing.
                QizhenMaiItemCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("QizhenMaiItemCfg.json", action);
    }

    public QizhenMaiItemCfg GetConfById(int id)
    {
        if (!QizhenMaiItemCfgs.ContainsKey(id))
            return null;
        return QizhenMaiItemCfgs[id];
    }

    /// <summary>
    /// Returns the first match in dictionary enumeration order, which .NET does not promise to be
    /// id order, so callers should use a predicate that only one record can satisfy.
    /// </summary>
    public QizhenMaiItemCfg GetConfByCondition(Func<QizhenMaiItemCfg, bool> func)
    {
        foreach (QizhenMaiItemCfg config in QizhenMaiItemCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<QizhenMaiItemCfg> GetConfListByCondition(Func<QizhenMaiItemCfg, bool> func)
    {
        List<QizhenMaiItemCfg> tempList = new List<QizhenMaiItemCfg>();
        foreach (QizhenMaiItemCfg config in QizhenMaiItemCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<QizhenMaiItemCfg> GetAllConfig()
    {
        return QizhenMaiItemCfgs.Values.ToList();
    }

    private Dictionary<int, QizhenMaiItemCfg> QizhenMaiItemCfgs = new Dictionary<int, QizhenMaiItemCfg>();
}
