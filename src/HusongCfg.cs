using System.Collections.Generic;

/// <summary>
/// Escort type. reward_1 is the base reward and exp is the base experience.
/// </summary>
public class HusongCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///名字 
  /// </summary>
	public string name;
 /// <summary>
  ///基础押运奖励 
  /// </summary>
	public List<PairConf> reward_1;
 /// <summary>
  ///基础经验奖励 
  /// </summary>
	public int exp;
}
