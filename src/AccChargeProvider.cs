/*
 * Reads AccChargeCfg.json into an id-keyed dictionary; every query method only reads the
 * dictionary that init's load callback fills.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class AccChargeProvider : Singleton<AccChargeProvider>
{
	private Dictionary<int, AccChargeCfg> AccChargeCfgs = new Dictionary<int, AccChargeCfg>();

	public void init()
	{
		AssetManager.instance.LoadTextAssetSync("AccChargeCfg.json", (jsonString) =>
		{
			var confs = JsonMapper.ToObject<AccChargeCfg[]>(jsonString);
			foreach (var conf in confs)
			{
				AccChargeCfgs[conf.id] = conf;
			}
		});
	}

	/// <summary>
	/// Returns null for an unknown id, so callers must check the result before reading its fields.
	/// </summary>
	public AccChargeCfg GetConfById(int id)
	{
		if (AccChargeCfgs.ContainsKey(id) == false)
		{
			return null;
		}

		return AccChargeCfgs[id];
	}
	/// <summary>
	///     Search by iterative func
	/// </summary>
	public AccChargeCfg GetConfByCondition(System.Func<AccChargeCfg, bool> func)
	{
		// Stops at the first match in dictionary enumeration order, so when several entries match,
		// which one comes back is not picked by id.
		foreach (var cfg in AccChargeCfgs.Values)
		{
			if (func(cfg) == true)
			{
				return cfg;
			}
		}

		return null;
	}

	public List<AccChargeCfg> GetConfListByCondition(System.Func<AccChargeCfg, bool> func)
	{
		var list = new List<AccChargeCfg>();
		foreach (var cfg in AccChargeCfgs.Values)
		{
			if (func(cfg) == true)
			{
				list.Add(cfg);
			}
		}

		return list;
	}

	public List<AccChargeCfg> GetAllConfig()
	{
		return AccChargeCfgs.Values.ToList();
	}
}
