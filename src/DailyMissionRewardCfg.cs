using System.Collections.Generic;

/// <summary>
/// Daily mission reward: reward is granted once progress reaches need.
/// </summary>
public class DailyMissionRewardCfg
{ /// <summary>
  ///task id 
  /// </summary>
	public int id;
 /// <summary>
  ///任务需求 
  /// </summary>
	public int need;
 /// <summary>
  ///任务奖励 
  /// </summary>
	public List<PairConf> reward;
}
