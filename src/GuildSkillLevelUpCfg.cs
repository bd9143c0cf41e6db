using System.Collections.Generic;

/// <summary>
/// Guild skill level-up cost for a type at a level.
/// </summary>
public class GuildSkillLevelUpCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///类型 
  /// </summary>
	public int type;
 /// <summary>
  ///消耗 
  /// </summary>
	public List<PairConf> cost;
 /// <summary>
  ///技能等级 
  /// </summary>
	public int level;
}
