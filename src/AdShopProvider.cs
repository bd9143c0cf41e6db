/*
 * Indexes AdShopCfg entries from AdShopCfg.json by id once init runs, then serves lookups by id,
 * by predicate and as a list.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class AdShopProvider : Singleton<AdShopProvider>
{
	private Dictionary<int, AdShopCfg> AdShopCfgs = new Dictionary<int, AdShopCfg>();

	public void init()
	{
		AssetManager.instance.LoadTextAssetSync("AdShopCfg.json", (jsonString) =>
		{
			var confs = JsonMapper.ToObject<AdShopCfg[]>(jsonString);
			foreach (var conf in confs)
			{
				AdShopCfgs[conf.id] = conf;
			}
		});
	}

	/// <summary>
	/// The ContainsKey check turns a missing id into null instead of the KeyNotFoundException the
	/// indexer would throw.
	/// </summary>
	public AdShopCfg GetConfById(int id)
	{
		if (AdShopCfgs.ContainsKey(id) == false)
		{
			return null;
		}

		return AdShopCfgs[id];
	}
	/// <summary>
	///     Search by iterative func
	/// </summary>
	public AdShopCfg GetConfByCondition(System.Func<AdShopCfg, bool> func)
	{
		foreach (var cfg in AdShopCfgs.Values)
		{
			if (func(cfg) == true)
			{
				return cfg;
			}
		}

		// Reached when nothing matches, including when the dictionary is still empty because init
		// has not loaded it.
		return null;
	}

	public List<AdShopCfg> GetConfListByCondition(System.Func<AdShopCfg, bool> func)
	{
		var list = new List<AdShopCfg>();
		foreach (var cfg in AdShopCfgs.Values)
		{
			if (func(cfg) == true)
			{
				list.Add(cfg);
			}
		}

		return list;
	}

	public List<AdShopCfg> GetAllConfig()
	{
		return AdShopCfgs.Values.ToList();
	}
}
