using System.Collections.Generic;

/// <summary>
/// Elite chapter. reward_need, reward and rewardNeedStar are parallel lists, so index i of each
/// describes the same claim tier.
/// </summary>
public class EliteChapterCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///名字 
  /// </summary>
	public string name;
 /// <summary>
  ///章节内副本数目 
  /// </summary>
	public int dungeonCount;
 /// <summary>
  ///领取条件 
  /// </summary>
	public List<int> reward_need;
 /// <summary>
  ///领取奖励 
  /// </summary>
	public List<List<PairConf>> reward;
 /// <summary>
  ///领取条件（章节星级） 
  /// </summary>
	public List<int> rewardNeedStar;
}
