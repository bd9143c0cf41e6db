/*
 * Keeps QizhenMaiCfg records, parsed from their JSON asset, in a dictionary keyed by id, and
 * answers lookups by id, by predicate or as a full list. init must run first, because every query
 * reads only that map.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class QizhenMaiProvider : Singleton<QizhenMaiProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            QizhenMaiCfg[] configs = JsonMapper.ToObject<QizhenMaiCfg[]>(jsonString);
            foreach (QizhenMaiCfg config in configs)
            {
                QizhenMaiCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("QizhenMaiCfg.json", action);
    }

    public QizhenMaiCfg GetConfById(int id)
    {
        if (!QizhenMaiCfgs.ContainsKey(id))
            return null;
        return QizhenMaiCfgs[id];
    }

    public QizhenMaiCfg GetConfByCondition(Func<QizhenMaiCfg, bool> func)
    {
        foreach (QizhenMaiCfg config in QizhenMaiCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    /// <summary>
    /// Always returns a new list, which is empty when nothing matches and never null; the records
    /// in it are the same objects held in the map.
    /// </summary>
    public List<QizhenMaiCfg> GetConfListByCondition(Func<QizhenMaiCfg, bool> func)
    {
        List<QizhenMaiCfg> tempList = new List<QizhenMaiCfg>();
        foreach (QizhenMaiCfg config in QizhenMaiCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<QizhenMaiCfg> GetAllConfig()
    {
        return QizhenMaiCfgs.Values.ToList();
    }

    private Dictionary<int, QizhenMaiCfg> QizhenMaiCfgs = new Dictionary<int, QizhenMaiCfg>();
}
