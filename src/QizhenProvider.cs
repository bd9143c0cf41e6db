/*
 * Parses QizhenCfg records from their JSON asset into an id-keyed dictionary and returns them by
 * id, by predicate or all together. init fills the map, and each query depends on it.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class QizhenProvider : Singleton<QizhenProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            QizhenCfg[] configs = JsonMapper.ToObject<QizhenCfg[]>(jsonString);
            foreach (QizhenCfg config in configs)
            {
                QizhenCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("QizhenCfg.json", action);
    }

    public QizhenCfg GetConfById(int id)
    {
        // An unknown id gives null, so callers must check the result before using it.
        if (!QizhenCfgs.ContainsKey(id))
            return null;
        return QizhenCfgs[id];
    }

    public QizhenCfg GetConfByCondition(Func<QizhenCfg, bool> func)
    {
        foreach (QizhenCfg config in QizhenCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<QizhenCfg> GetConfListByCondition(Func<QizhenCfg, bool> func)
    {
        List<QizhenCfg> tempList = new List<QizhenCfg>();
        foreach (QizhenCfg config in QizhenCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<QizhenCfg> GetAllConfig()
    {
        return QizhenCfgs.Values.ToList();
    }

    private Dictionary<int, QizhenCfg> QizhenCfgs = new Dictionary<int, QizhenCfg>();
}
