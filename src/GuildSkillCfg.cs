using System.Collections.Generic;

/// <summary>
/// Guild skill. attr_level is added per level, and level_limit gives the guild level that opens
/// each step.
/// </summary>
public class GuildSkillCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///技能名字 
  /// </summary>
	public string name;
 /// <summary>
  ///每级加成 
  /// </summary>
	public List<AttributeKV> attr_level;
 /// <summary>
  ///等级限制（军团等级开放） 
  /// </summary>
	public List<int> level_limit;
}
