using System.Collections.Generic;

/// <summary>
/// One arena rank bracket. A rank matches when rank_begin &lt;= rank &lt;= rank_end, both ends
/// inclusive.
/// </summary>
public class ArenaRankRewardCfg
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
