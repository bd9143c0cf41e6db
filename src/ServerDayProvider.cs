/*
 * Reads ServerDayCfg records from their JSON asset into an id-keyed dictionary and answers lookups
 * by id, by predicate or as a full list. The map starts empty, so queries before init return null
 * or empty lists.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

public class ServerDayProvider : Singleton<ServerDayProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            ServerDayCfg[] configs = JsonMapper.ToObject<ServerDayCfg[]>(jsonString);
            foreach (ServerDayCfg config in configs)
            {
                // Records with the same id overwrite each other, and the last one parsed remains.
                ServerDayCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("ServerDayCfg.json", action);
    }

    public ServerDayCfg GetConfById(int id)
    {
        if (!ServerDayCfgs.ContainsKey(id))
            return null;
        return ServerDayCfgs[id];
    }

    public ServerDayCfg GetConfByCondition(Func<ServerDayCfg, bool> func)
    {
        foreach (ServerDayCfg config in ServerDayCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<ServerDayCfg> GetConfListByCondition(Func<ServerDayCfg, bool> func)
    {
        List<ServerDayCfg> tempList = new List<ServerDayCfg>();
        foreach (ServerDayCfg config in ServerDayCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<ServerDayCfg> GetAllConfig()
    {
        return ServerDayCfgs.Values.ToList();
    }

    private Dictionary<int, ServerDayCfg> ServerDayCfgs = new Dictionary<int, ServerDayCfg>();
}
