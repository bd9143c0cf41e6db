using System.Collections.Generic;

/// <summary>
/// Role level. need_exp is the experience required, and attr is the attribute gain at this level.
/// </summary>
public class LevelCfg
{ /// <summary>
  ///等级 
  /// </summary>
	public int id;
 /// <summary>
  ///cost_exp 
  /// </summary>
	public int need_exp;
 /// <summary>
  ///stepLevel 
  /// </summary>
	public int stepLevel;
 /// <summary>
  ///描述 
  /// </summary>
	public string desc;
 /// <summary>
  ///等级增加属性 
  /// </summary>
	public List<AttributeKV> attr;
}
