/*
 * Keeps elite dungeon configuration records keyed by id, loaded from EliteDungeonCfg.json in init.
 * They can be looked up by id or searched by predicate for the first or all matches.
 */
using System;
using System.Collections.Generic;

public class EliteDungeonProvider :Singleton<EliteDungeonProvider>
{
    private Dictionary<int,EliteDungeonCfg> EliteDungeonCfgs = new Dictionary<int, EliteDungeonCfg>();

    public void init()
    {
        Action<string> completedCallback = (jsonString) =>
        {
            foreach (EliteDungeonCfg cfg in LitJson.JsonMapper.ToObject<EliteDungeonCfg[]>(jsonString))
            {
                // Later records with the same id overwrite earlier ones.
                EliteDungeonCfgs[cfg.id] = cfg;
            }
        };

        AssetManager.instance.LoadTextAssetSync("EliteDungeonCfg.json", completedCallback);
    }

    /// <summary>
    /// Unknown ids return null instead of throwing.
    /// </summary>
    public EliteDungeonCfg GetConfById(int id)
    {
        if (!EliteDungeonCfgs.ContainsKey(id))
            return null;
        return EliteDungeonCfgs[id];
    }

    /// <summary>
    /// Returns the first match in dictionary enumeration order, or null.
    /// </summary>
    public EliteDungeonCfg GetConfByCondition(Func<EliteDungeonCfg, bool> func)
    {
        foreach (var conf in EliteDungeonCfgs.Values)
        {
            if (func(conf))
                return conf;
        }

        return null;
    }

    /// <summary>
    /// An empty list signals no match; null is never returned.
    /// </summary>
    public List<EliteDungeonCfg> GetConfListByCondition(Func<EliteDungeonCfg, bool> func)
    {
        var confList = new List<EliteDungeonCfg>();
        foreach (var conf in EliteDungeonCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }

        return confList;
    }
}
