using System.Collections.Generic;

/// <summary>
/// Leaderboard reward. type 0 is power, 1 is level, 2 is merit and 3 is wealth. The rank range is
/// inclusive.
/// </summary>
public class RankRewardCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///排行类型（0战力排行，1等级排行，2战功排行，3财富排行） 
  /// </summary>
	public int type;
 /// <summary>
  ///排名条件 
  /// </summary>
	public int rank_begin;
 /// <summary>
  ///rank_end 
  /// </summary>
	public int rank_end;
	/// <summary>
	/// Rewards for ranks in this range.
	/// </summary>
	public List<PairConf> reward;
}
