/*
 * Keeps battle position configuration records keyed by id, loaded from BattlePosCfg.json by init.
 * It serves lookups by id or predicate and a full listing, all reading the one dictionary that the
 * load callback fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BattlePosProvider :Singleton<BattlePosProvider>
{
    private Dictionary<int,BattlePosCfg> BattlePosCfgs = new Dictionary<int, BattlePosCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(BattlePosCfg cfg in LitJson.JsonMapper.ToObject<BattlePosCfg[]>(jsonString))
            {
                // A later record with the same id overwrites the earlier one.
                BattlePosCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("BattlePosCfg.json", completedCallback);
    }

    public BattlePosCfg GetConfById(int id)
    {
        if (!BattlePosCfgs.ContainsKey(id))
            return null;
        return BattlePosCfgs[id];
    }
    
    /// <summary>
    /// Stops at the first record the predicate accepts, in dictionary enumeration order; null if
    /// nothing matches.
    /// </summary>
    public BattlePosCfg GetConfByCondition(Func<BattlePosCfg, bool> func)
    {
        foreach (var conf in BattlePosCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<BattlePosCfg> GetConfListByCondition(Func<BattlePosCfg, bool> func)
    {
        var confList = new List<BattlePosCfg>();
        foreach (var conf in BattlePosCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    /// <summary>
    /// Builds a new list on each call, so callers may change it without touching the dictionary,
    /// though the records themselves are shared.
    /// </summary>
    public List<BattlePosCfg> GetAllConfig()
    {
        return BattlePosCfgs.Values.ToList();
    }
}
