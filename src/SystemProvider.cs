/*
 * Loads system-wide setting records by id and exposes typed accessors that each read one fixed id
 * and either parse its info string or return its reward list. Many accessors treat info as a
 * colon-separated price table indexed by how often the player has already bought or reset
 * something, a count read from the DungeonManager, PlayerManager or DianjiManager singletons.
 * Every accessor expects its id to be loaded: a missing id makes GetConfById return null, and the
 * next member access throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class SystemProvider : Singleton<SystemProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            SystemCfg[] configs = JsonMapper.ToObject<SystemCfg[]>(jsonString);
            foreach (SystemCfg config in configs)
            {
                SystemCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("SystemCfg.json", action);
    }

    public SystemCfg GetConfById(int id)
    {
        if (!SystemCfgs.ContainsKey(id))
            return null;
        return SystemCfgs[id];
    }

    public SystemCfg GetConfByCondition(Func<SystemCfg, bool> func)
    {
        foreach (SystemCfg config in SystemCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<SystemCfg> GetConfListByCondition(Func<SystemCfg, bool> func)
    {
        List<SystemCfg> tempList = new List<SystemCfg>();
        foreach (SystemCfg config in SystemCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<SystemCfg> GetAllConfig()
    {
        return SystemCfgs.Values.ToList();
    }

    public List<PairConf> GetNormalCallCost()
    {
        // Ids 2 and 3 hold their costs in the reward list rather than in info.
        SystemCfg cfg = GetConfById(2);
        return cfg.reward;
    }

    public List<PairConf> GetHighCallCost()
    {
        SystemCfg cfg = GetConfById(3);
        return cfg.reward;
    }

    public int GetWgDungeonBuyTimesCost()
    {
        SystemCfg cfg = GetConfById(6);
        // info is a colon-separated cost table indexed by the purchases made so far, and counts
        // past the end reuse the last price. Example: info "10:20:50" gives 20 after 1 purchase
        // and 50 after 5.
        string[] times = cfg.info.Split(':');
        if (Singleton<DungeonManager>.Instance.WgDungeonBuyTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<DungeonManager>.Instance.WgDungeonBuyTimes]);
    }

    public int GetArenaBuyTimesCost()
    {
        SystemCfg cfg = GetConfById(8);
        string[] times = cfg.info.Split(':');
        if (Singleton<PlayerManager>.Instance.ArenaBuyTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<PlayerManager>.Instance.ArenaBuyTimes]);
    }

    public int GetHusongBuyTimesCost()
    {
        SystemCfg cfg = GetConfById(11);
        string[] times = cfg.info.Split(':');
        if (Singleton<DungeonManager>.Instance.BaokuInfo.HusongBuyTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<DungeonManager>.Instance.BaokuInfo.HusongBuyTimes]);
    }

    public int GetBossBuyTimesCost()
    {
        SystemCfg cfg = GetConfById(14);
        string[] times = cfg.info.Split(':');
        if (Singleton<DungeonManager>.Instance.BuyBossTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<DungeonManager>.Instance.BuyBossTimes]);
    }

    public int GetDailyDungeonBuyTimesCost(int dungeonType)
    {
        SystemCfg cfg = GetConfById(16);
        string[] times = cfg.info.Split(':');
        // Each dungeon type has its own purchase count, so one shared table is indexed per type;
        // dungeonType must be a valid index or key of DailyBuyTimes.
        if (Singleton<DungeonManager>.Instance.DailyBuyTimes[dungeonType] >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<DungeonManager>.Instance.DailyBuyTimes[dungeonType]]);
    }

    public int GetTowerResetCost()
    {
        SystemCfg cfg = GetConfById(17);
        string[] times = cfg.info.Split(':');
        // Here the number of resets already made indexes the table, with the same clamping to the
        // last entry.
        if (Singleton<DungeonManager>.Instance.GetTowerInfo().ResetTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<DungeonManager>.Instance.GetTowerInfo().ResetTimes]);

    }

    public int GetTowerResetMin()
    {
        SystemCfg cfg = GetConfById(18);
        // Unlike the tables above, this info holds a single integer; a colon in it would make
        // int.Parse throw.
        return int.Parse(cfg.info);
    }

    public List<PairConf> GetGuildCreateCost()
    {
        // Id 19 is read twice: its reward list is the creation cost, and its info is the required
        // level returned by the next method.
        SystemCfg cfg = GetConfById(19);
        return cfg.reward;
    }

    public int GetGuildCreateNeedLevel()
    {
        SystemCfg cfg = GetConfById(19);
        return int.Parse(cfg.info);
    }

    public int GetBuyBagCountCost()
    {
        SystemCfg cfg = GetConfById(21);
        string[] times = cfg.info.Split(':');
        if (Singleton<PlayerManager>.Instance.BagBuyTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<PlayerManager>.Instance.BagBuyTimes]);
    }

    public int GetBagOpenCount()
    {
        SystemCfg cfg = GetConfById(24);
        return int.Parse(cfg.info);
    }

    public int GetBuyMenpaiPvpCost()
    {
        SystemCfg cfg = GetConfById(23);
        string[] times = cfg.info.Split(':');
        if (Singleton<DungeonManager>.Instance.PvpBuyTimes >= times.Length)
            return int.Parse(times[times.Length - 1]);
        return int.Parse(times[Singleton<DungeonManager>.Instance.PvpBuyTimes]);
    }

    public int GetRongzhenCostByQuality(int quality)
    {
        SystemCfg cfg = GetConfById(25);
        string[] costs = cfg.info.Split(':');
        // quality is 1-based, so quality 1 reads the first field. Quality 0, or one above the
        // field count, throws IndexOutOfRangeException, because nothing clamps it here.
        return int.Parse(costs[quality - 1]);
    }

    public int GetRonglianCostByQualityAndLevel(int quality, int level)
    {
        // Each level has its own record at id 25 + level: level 2 with quality 3 reads the third
        // field of id 27, and level 0 would read the Rongzhen record at id 25.
        SystemCfg cfg = GetConfById(25 + level);
        string[] costs = cfg.info.Split(':');
        return int.Parse(costs[quality - 1]);
    }

    public string[] GetZhuzhenCost()
    {
        SystemCfg cfg = GetConfById(32);
        // Returns the raw fields without parsing them, leaving conversion to the caller.
        return cfg.info.Split(':');
    }

    public int GetStrenCost()
    {
        SystemCfg cfg = GetConfById(33);
        return int.Parse(cfg.info);
    }

    public int GetChuanchengCostByLevel(int level)
    {
        SystemCfg cfg = GetConfById(34);
        // The base from info grows by 1000 per level: a base of 500 at level 3 costs 3500.
        return int.Parse(cfg.info) + level * 1000;
    }

    public int GetFastBattleCost()
    {
        SystemCfg cfg = GetConfById(35);
        string[] costs = cfg.info.Split(':');
        // Same clamped lookup as the others, written as > Length - 1, which equals >= Length.
        if (Singleton<PlayerManager>.Instance.FastBattleTimes > costs.Length - 1)
            return int.Parse(costs[costs.Length - 1]);
        return int.Parse(costs[Singleton<PlayerManager>.Instance.FastBattleTimes]);
    }
    public int GetUnLockYanduCost()
    {
        SystemCfg cfg = GetConfById(36);
        string[] costs = cfg.info.Split(':');
        // There is no clamp here, so BuyNum must stay below the field count or indexing throws;
        // this method and the next index different tables with the same BuyNum counter.
        return int.Parse(costs[Singleton<DianjiManager>.Instance.BuyNum]);
    }
    public int GetUnLockQizhenCost()
    {
        SystemCfg cfg = GetConfById(37);
        string[] costs = cfg.info.Split(':');
        return int.Parse(costs[Singleton<DianjiManager>.Instance.BuyNum]);
    }
    public List<int> GetGuildContriTongbiInfo()
    {
        List<int> info = new List<int>();
        SystemCfg cfg = GetConfById(39);
        // Each colon-separated field becomes one int, in order; ids 40 and 41 below are parsed the
        // same way.
        string[] optionStrs = cfg.info.Split(':');
        for (int i = 0; i < optionStrs.Length; i++)
        {
            info.Add(int.Parse(optionStrs[i]));
        }
        return info;
    }
    public List<int> GetGuildContriYuanbaoInfo()
    {
        List<int> info = new List<int>();
        SystemCfg cfg = GetConfById(40);
        string[] optionStrs = cfg.info.Split(':');
        for (int i = 0; i < optionStrs.Length; i++)
        {
            info.Add(int.Parse(optionStrs[i]));
        }
        return info;
    }
    public List<int> GetYanduSpeedTimesInfo()
    {
        List<int> info = new List<int>();
        SystemCfg cfg = GetConfById(41);
        string[] optionStrs = cfg.info.Split(':');
        for (int i = 0; i < optionStrs.Length; i++)
        {
            info.Add(int.Parse(optionStrs[i]));
        }
        return info;
    }
    public double GetYanduSpeedCost()
    {
        SystemCfg cfg = GetConfById(42);
        // double.Parse uses the current culture, so how a decimal separator in info is read
        // depends on the device's number format.
        return double.Parse(cfg.info);
    }

    private Dictionary<int, SystemCfg> SystemCfgs = new Dictionary<int, SystemCfg>();
}
