using System.Collections.Generic;

/// <summary>
/// Menpai PVP bracket, inclusive from rank_begin to rank_end.
/// </summary>
public class MenpaiPvpRewardCfg
{ /// <summary>
  ///组 
  /// </summary>
	public int id;
 /// <summary>
  ///排名区间 
  /// </summary>
	public int rank_begin;
 /// <summary>
  ///排名区间 
  /// </summary>
	public int rank_end;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<PairConf> reward;
}
