/*
 * Holds AdProcessCfg entries parsed from AdProcessCfg.json, keyed by id; lookups by id, by
 * predicate and of the whole set all read that one dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class AdProcessProvider : Singleton<AdProcessProvider>
{
	private Dictionary<int, AdProcessCfg> AdProcessCfgs = new Dictionary<int, AdProcessCfg>();

	public void init()
	{
		AssetManager.instance.LoadTextAssetSync("AdProcessCfg.json", (jsonString) =>
		{
			// JsonMapper fills AdProcessCfg fields by matching JSON key names to field names.
			var confs = JsonMapper.ToObject<AdProcessCfg[]>(jsonString);
			foreach (var conf in confs)
			{
				AdProcessCfgs[conf.id] = conf;
			}
		});
	}

	public AdProcessCfg GetConfById(int id)
	{
		if (AdProcessCfgs.ContainsKey(id) == false)
		{
			return null;
		}

		return AdProcessCfgs[id];
	}
	/// <summary>
	///     Search by iterative func
	/// </summary>
	public AdProcessCfg GetConfByCondition(System.Func<AdProcessCfg, bool> func)
	{
		foreach (var cfg in AdProcessCfgs.Values)
		{
			if (func(cfg) == true)
			{
				return cfg;
			}
		}

		return null;
	}

	public List<AdProcessCfg> GetConfListByCondition(System.Func<AdProcessCfg, bool> func)
	{
		// A new list on each call; no match gives an empty list, not null.
		var list = new List<AdProcessCfg>();
		foreach (var cfg in AdProcessCfgs.Values)
		{
			if (func(cfg) == true)
			{
				list.Add(cfg);
			}
		}

		return list;
	}

	/// <summary>
	/// ToList builds a new list, so adding to or removing from it leaves the dictionary unchanged.
	/// </summary>
	public List<AdProcessCfg> GetAllConfig()
	{
		return AdProcessCfgs.Values.ToList();
	}
}
