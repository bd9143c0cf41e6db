using System.Collections.Generic;

/// <summary>
/// Tower layer. Each layer has one monster. It lists the base, random, first-clear and defend
/// rewards.
/// </summary>
public class TowerLayerCfg
{ /// <summary>
  ///爬塔层每层对应一个怪物 
  /// </summary>
	public int id;
 /// <summary>
  ///基础通关奖励 
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///通关掉落 
  /// </summary>
	public List<PairConf> random_drop;
 /// <summary>
  ///首次通关掉落 
  /// </summary>
	public List<PairConf> first_drop;
 /// <summary>
  ///挑战怪物类型 
  /// </summary>
	public int monster;
 /// <summary>
  ///守关奖励 
  /// </summary>
	public List<PairConf> defend_reward;
}
