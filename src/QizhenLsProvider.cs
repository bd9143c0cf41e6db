/*
 * Parses QizhenLsCfg records from their JSON asset into a dictionary keyed by id. Besides lookups
 * by id, by predicate and as a full list, it offers a threshold search over each record's
 * condition pair. The callback passed to LoadTextAssetSync fills the map, so queries made before
 * it runs find nothing.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class QizhenLsProvider : Singleton<QizhenLsProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            QizhenLsCfg[] configs = JsonMapper.ToObject<QizhenLsCfg[]>(jsonString);
            foreach (QizhenLsCfg config in configs)
            {
                QizhenLsCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("QizhenLsCfg.json", action);
    }

    public QizhenLsCfg GetConfById(int id)
    {
        if (!QizhenLsCfgs.ContainsKey(id))
            return null;
        return QizhenLsCfgs[id];
    }

    public QizhenLsCfg GetConfByCondition(Func<QizhenLsCfg, bool> func)
    {
        foreach (QizhenLsCfg config in QizhenLsCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<QizhenLsCfg> GetConfListByCondition(Func<QizhenLsCfg, bool> func)
    {
        List<QizhenLsCfg> tempList = new List<QizhenLsCfg>();
        foreach (QizhenLsCfg config in QizhenLsCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<QizhenLsCfg> GetAllConfig()
    {
        return QizhenLsCfgs.Values.ToList();
    }

    public QizhenLsCfg GetQizhenLsCfgByWearQualityCount(int quality, int count)
    {
        // Scans every record and overwrites the result on each match, so it returns the last match
        // in dictionary enumeration order, or null if none matches. Example: records for quality 3
        // with condition values 2, 4 and 6, enumerated in that order, with count 5, give the
        // record whose value is 4.
        QizhenLsCfg config = null;
        foreach (QizhenLsCfg tempConfig in QizhenLsCfgs.Values)
        {
            if (tempConfig.condition.key == quality && count >= tempConfig.condition.value)
            {
                config = tempConfig;
            }
        }
        return config;
    }
    private Dictionary<int, QizhenLsCfg> QizhenLsCfgs = new Dictionary<int, QizhenLsCfg>();
}
