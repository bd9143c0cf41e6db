using System.Collections.Generic;

/// <summary>
/// Menpai level. It gives attributes, requires need_level, and lists the challenge monsters as
/// pairs.
/// </summary>
public class MenpaiLevelAttrCfg
{ /// <summary>
  ///门派等级 
  /// </summary>
	public int id;
 /// <summary>
  ///属性 
  /// </summary>
	public List<AttributeKV> attr;
 /// <summary>
  ///需求 
  /// </summary>
	public int need_level;
 /// <summary>
  ///挑战怪物 
  /// </summary>
	public List<PairConf> challenge_monster;
}
