using System.Collections.Generic;

/// <summary>
/// The level stored in id must have 1 subtracted before use. The lists are per level: cost,
/// attr_add, weili_add and cost_coin.
/// </summary>
public class WugongJJCostCfg
{ /// <summary>
  ///等级（使用时需要-1） 
  /// </summary>
	public int id;
 /// <summary>
  ///每等级武功修炼所需境界 
  /// </summary>
	public List<int> cost;
 /// <summary>
  ///每等级武功增加属性 
  /// </summary>
	public List<int> attr_add;
 /// <summary>
  ///每等级武功增加战力 
  /// </summary>
	public List<int> weili_add;
 /// <summary>
  ///每次修炼武功消耗铜币 
  /// </summary>
	public List<int> cost_coin;
}
