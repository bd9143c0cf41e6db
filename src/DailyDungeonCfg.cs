using System.Collections.Generic;

/// <summary>
/// Daily dungeon entry. Opening is gated by level and need_level, the fight is against monster, and
/// the drops are given as pairs.
/// </summary>
public class DailyDungeonCfg
{ /// <summary>
  ///id (ID)
  /// </summary>
	public int id;
 /// <summary>
  ///副本类型(查看枚举定义) 
  /// </summary>
	public int type;
 /// <summary>
  ///开放等级 
  /// </summary>
	public int level;
 /// <summary>
  ///开放需求等级 
  /// </summary>
	public int need_level;
 /// <summary>
  ///挑战怪物 
  /// </summary>
	public int monster;
 /// <summary>
  ///掉落(pair类型) 
  /// </summary>
	public List<PairConf> reward;
}
