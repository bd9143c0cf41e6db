/*
 * Keeps SevenDayItemCfg records, parsed from their JSON asset, in a dictionary keyed by id, with
 * lookups by id, by the first or all predicate matches, and as a full list. All of these depend on
 * init having run.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class SevenDayItemProvider : Singleton<SevenDayItemProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            SevenDayItemCfg[] configs = JsonMapper.ToObject<SevenDayItemCfg[]>(jsonString);
            foreach (SevenDayItemCfg config in configs)
            {
                SevenDayItemCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("SevenDayItemCfg.json", action);
    }

    public SevenDayItemCfg GetConfById(int id)
    {
        if (!SevenDayItemCfgs.ContainsKey(id))
            return null;
        return SevenDayItemCfgs[id];
    }

    public SevenDayItemCfg GetConfByCondition(Func<SevenDayItemCfg, bool> func)
    {
        foreach (SevenDayItemCfg config in SevenDayItemCfgs.Values)
        {
            // Stops at the first record the predicate accepts; the enumeration order of the
            // dictionary decides which record that is.
            if (func(config))
                return config;
        }
        return null;
    }

    public List<SevenDayItemCfg> GetConfListByCondition(Func<SevenDayItemCfg, bool> func)
    {
        List<SevenDayItemCfg> tempList = new List<SevenDayItemCfg>();
        foreach (SevenDayItemCfg config in SevenDayItemCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<SevenDayItemCfg> GetAllConfig()
    {
        return SevenDayItemCfgs.Values.ToList();
    }

    private Dictionary<int, SevenDayItemCfg> SevenDayItemCfgs = new Dictionary<int, SevenDayItemCfg>();
}
