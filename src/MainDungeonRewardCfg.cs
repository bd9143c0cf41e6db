using System.Collections.Generic;

/// <summary>
/// Star reward, granted once the star count reaches count.
/// </summary>
public class MainDungeonRewardCfg
{ /// <summary>
  ///星级索引 
  /// </summary>
	public int id;
 /// <summary>
  ///取得N颗星 
  /// </summary>
	public int count;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<PairConf> reward;
}
