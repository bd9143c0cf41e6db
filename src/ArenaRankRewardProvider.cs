/*
 * Loads arena rank reward tiers from ArenaRankRewardCfg.json keyed by id. Besides the lookups by
 * id, by predicate and as a list, it maps a rank number to the tier whose rank_begin..rank_end
 * range contains it.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class ArenaRankRewardProvider : Singleton<ArenaRankRewardProvider>
{
	private Dictionary<int, ArenaRankRewardCfg> ArenaRankRewardCfgs = new Dictionary<int, ArenaRankRewardCfg>();

	public void init()
	{
		AssetManager.instance.LoadTextAssetSync("ArenaRankRewardCfg.json", (jsonString) =>
		{
			var confs = JsonMapper.ToObject<ArenaRankRewardCfg[]>(jsonString);
			foreach (var conf in confs)
			{
				ArenaRankRewardCfgs[conf.id] = conf;
			}
		});
	}

	public ArenaRankRewardCfg GetConfById(int id)
	{
		if (ArenaRankRewardCfgs.ContainsKey(id) == false)
		{
			return null;
		}

		return ArenaRankRewardCfgs[id];
	}
	/// <summary>
	///     Search by iterative func
	/// </summary>
	public ArenaRankRewardCfg GetConfByCondition(System.Func<ArenaRankRewardCfg, bool> func)
	{
		foreach (var cfg in ArenaRankRewardCfgs.Values)
		{
			if (func(cfg) == true)
			{
				return cfg;
			}
		}

		return null;
	}

	public List<ArenaRankRewardCfg> GetConfListByCondition(System.Func<ArenaRankRewardCfg, bool> func)
	{
		var list = new List<ArenaRankRewardCfg>();
		foreach (var cfg in ArenaRankRewardCfgs.Values)
		{
			if (func(cfg) == true)
			{
				list.Add(cfg);
			}
		}

		return list;
	}

	public List<ArenaRankRewardCfg> GetAllConfig()
	{
		return ArenaRankRewardCfgs.Values.ToList();
	}

    //排名奖励
    public ArenaRankRewardCfg GetRankRewardCfgByRank(int rank)
    {
        foreach (var cfg in ArenaRankRewardCfgs.Values)
        {
            // Both bounds are inclusive, and if ranges overlap, the first tier in enumeration
            // order wins. Example: with tiers 1-1, 2-3 and 4-10, rank 3 gets the 2-3 tier.
            if (rank >= cfg.rank_begin && rank <= cfg.rank_end)
                return cfg;
        }
        // When no range matches, it falls back to the tier whose id equals the number of loaded
        // tiers. For example, with 3 tiers loaded it returns id 3, or null if no tier has that id.
        return GetConfById(ArenaRankRewardCfgs.Count);
    }

}
