/*
 * Loads purchase configuration records keyed by id and computes the cost and yield of further
 * tongbi and xuexi purchases. Both calculations use the record whose id is the player's menpai
 * level from PlayerManager. They replay every purchase from the first up to those already made
 * plus the requested count, and they count cost and yield only for the new ones. Each returns a
 * two-element list with the cost first and the total yield second.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BuyTongbiProvider :Singleton<BuyTongbiProvider>
{
    private Dictionary<int,BuyTongbiCfg> BuyTongbiCfgs = new Dictionary<int, BuyTongbiCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(BuyTongbiCfg cfg in LitJson.JsonMapper.ToObject<BuyTongbiCfg[]>(jsonString))
            {
                BuyTongbiCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("BuyTongbiCfg.json", completedCallback);
    }

    public BuyTongbiCfg GetConfById(int id)
    {
        if (!BuyTongbiCfgs.ContainsKey(id))
            return null;
        return BuyTongbiCfgs[id];
    }
    
    public BuyTongbiCfg GetConfByCondition(Func<BuyTongbiCfg, bool> func)
    {
        foreach (var conf in BuyTongbiCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    public List<BuyTongbiCfg> GetConfListByCondition(Func<BuyTongbiCfg, bool> func)
    {
        var confList = new List<BuyTongbiCfg>();
        foreach (var conf in BuyTongbiCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    public List<BuyTongbiCfg> GetAllConfig()
    {
        return BuyTongbiCfgs.Values.ToList();
    }
    
    /// <summary>
    /// A buyTimes of zero or less never reaches the counted branch, so the result is [0, 0].
    /// </summary>
    public List<int> GetTongbiCostAndAddInfo(int buyTimes)
    {
        var conf = GetConfById(PlayerManager.Instance.GetMenpaiLevel());
        int cost = 0;
        // add grows before a purchase is counted, so even the first purchase yields base_tongbi +
        // add_tongbi.
        int add = conf.base_tongbi;
        int totalAdd = 0;
        // Earlier purchases are replayed, not skipped, because each yield builds on every
        // increment before it. For example, with base 100, add 10, one earlier purchase and
        // buyTimes 2, the new yields are 120 and 130, giving a totalAdd of 250.
        for (int times = 0; times < PlayerManager.Instance.BuyTongbiTimes + buyTimes; times++)
        {
            add += conf.add_tongbi;
            for (int i = 0; i < conf.tongbi_ext_add.Count; i++)
            {
                // A bonus entry whose key equals the 1-based purchase number raises this yield and
                // every later one; only the first matching entry applies.
                if (times + 1 == conf.tongbi_ext_add[i].key)
                {
                    add += conf.tongbi_ext_add[i].value;
                    break;
                }
            }
            // Only purchases beyond the player's existing count are summed and charged.
            if (times >= PlayerManager.Instance.BuyTongbiTimes)
            {
                totalAdd += add;
                for (int i = 0; i < conf.tongbi_cost_info.Count; i++)
                {
                    // Cost comes from the first range whose inclusive [a, b] holds the 1-based
                    // purchase number; a purchase outside every range costs nothing.
                    if (times+1 >= conf.tongbi_cost_info[i].a && times+1 <= conf.tongbi_cost_info[i].b)
                    {
                        cost += conf.tongbi_cost_info[i].c;
                        break;
                    }
                }
            }
        }
        return new List<int>() { cost, totalAdd };
    }
    
    /// <summary>
    /// Same replay as the tongbi version, but it uses base_xuexi, add_xuexi, BuyXuexiTimes and
    /// xuexi_cost_info and has no one-off bonus table.
    /// </summary>
    public List<int> GetXuexiCostAndAddInfo(int buyTimes)
    {
        var conf = GetConfById(PlayerManager.Instance.GetMenpaiLevel());
        int cost = 0;
        int add = conf.base_xuexi;
        int totalAdd = 0;
        for (int times = 0; times < PlayerManager.Instance.BuyXuexiTimes + buyTimes; times++)
        {
            add += conf.add_xuexi;
            if (times >= PlayerManager.Instance.BuyXuexiTimes)
            {
                totalAdd += add;
                for (int i = 0; i < conf.xuexi_cost_info.Count; i++)
                {
                    if (times + 1 >= conf.xuexi_cost_info[i].a && times + 1 <= conf.xuexi_cost_info[i].b)
                    {
                        cost += conf.xuexi_cost_info[i].c;
                        break;
                    }
                }
            }
        }
        return new List<int>() { cost, totalAdd };
    }
}
