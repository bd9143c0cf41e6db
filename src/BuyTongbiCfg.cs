using System.Collections.Generic;

/// <summary>
/// Purchase pricing for tongbi and xuexi. Each has a base amount, a per-purchase increment and a
/// cost list of triples.
/// </summary>
public class BuyTongbiCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///起点 
  /// </summary>
	public int base_tongbi;
 /// <summary>
  ///每次增量 
  /// </summary>
	public int add_tongbi;
 /// <summary>
  ///消耗 
  /// </summary>
	public List<TripleConf> tongbi_cost_info;
 /// <summary>
  ///额外增量 
  /// </summary>
	public List<PairConf> tongbi_ext_add;
 /// <summary>
  ///起点 
  /// </summary>
	public int base_xuexi;
 /// <summary>
  ///每次增量 
  /// </summary>
	public int add_xuexi;
 /// <summary>
  ///消耗 
  /// </summary>
	public List<TripleConf> xuexi_cost_info;
}
