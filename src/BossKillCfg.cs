using System.Collections.Generic;

/// <summary>
/// Boss rewards: reward is granted for the first kill and reward_luck is the luck reward.
/// </summary>
public class BossKillCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///首杀奖励 
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///幸运奖励 
  /// </summary>
	public List<PairConf> reward_luck;
}
