/*
 * Loads ability configs from AbilityCfg.json into a dictionary keyed by id, then answers lookups
 * by id, by predicate or as a full list. Until init's load callback has filled the dictionary,
 * every query returns null or an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class AbilityProvider : Singleton<AbilityProvider>
{
	private Dictionary<int, AbilityCfg> AbilityCfgs = new Dictionary<int, AbilityCfg>();

	public void init()
	{
		AssetManager.instance.LoadTextAssetSync("AbilityCfg.json", (jsonString) =>
		{
			var confs = JsonMapper.ToObject<AbilityCfg[]>(jsonString);
			foreach (var conf in confs)
			{
				// Indexer assignment, so a repeated id keeps the last entry in the file instead of
				// throwing.
				AbilityCfgs[conf.id] = conf;
			}
		});
	}

	public AbilityCfg GetConfById(int id)
	{
		if (AbilityCfgs.ContainsKey(id) == false)
		{
			return null;
		}

		return AbilityCfgs[id];
	}
	/// <summary>
	///     Search by iterative func
	/// </summary>
	public AbilityCfg GetConfByCondition(System.Func<AbilityCfg, bool> func)
	{
		foreach (var cfg in AbilityCfgs.Values)
		{
			if (func(cfg) == true)
			{
				return cfg;
			}
		}

		return null;
	}

	public List<AbilityCfg> GetConfListByCondition(System.Func<AbilityCfg, bool> func)
	{
		var list = new List<AbilityCfg>();
		foreach (var cfg in AbilityCfgs.Values)
		{
			if (func(cfg) == true)
			{
				list.Add(cfg);
			}
		}

		return list;
	}

	public List<AbilityCfg> GetAllConfig()
	{
		return AbilityCfgs.Values.ToList();
	}
}
