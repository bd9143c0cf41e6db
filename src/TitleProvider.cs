/*
 * Loads title records from their JSON asset into an id-keyed dictionary and returns them by id, by
 * predicate or as a full list. Every query reads the map that init fills.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class TitleProvider : Singleton<TitleProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            TitleCfg[] configs = JsonMapper.ToObject<TitleCfg[]>(jsonString);
            foreach (TitleCfg config in configs)
            {
                // A repeated id keeps only the last record parsed.
                TitleCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("TitleCfg.json", action);
    }

    public TitleCfg GetConfById(int id)
    {
        if (!TitleCfgs.ContainsKey(id))
            return null;
        return TitleCfgs[id];
    }

    public TitleCfg GetConfByCondition(Func<TitleCfg, bool> func)
    {
        foreach (TitleCfg config in TitleCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<TitleCfg> GetConfListByCondition(Func<TitleCfg, bool> func)
    {
        List<TitleCfg> tempList = new List<TitleCfg>();
        foreach (TitleCfg config in TitleCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<TitleCfg> GetAllConfig()
    {
        return TitleCfgs.Values.ToList();
    }

    private Dictionary<int, TitleCfg> TitleCfgs = new Dictionary<int, TitleCfg>();
}
