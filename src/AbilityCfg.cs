using System.Collections.Generic;

/// <summary>
/// One ability record. The JSON field names must match these public field names, because the record
/// is filled by name from the bundled table. ability_type 1 is a general requirement and 2 is a
/// state requirement.
/// </summary>
public class AbilityCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///描述用 
  /// </summary>
	public string name;
 /// <summary>
  ///属性列表 
  /// </summary>
	public List<AttributeKV> attrs;
 /// <summary>
  ///类型（1，一般需求，2状态需求） 
  /// </summary>
	public int ability_type;
 /// <summary>
  ///条件1 
  /// </summary>
	public int buff1;
 /// <summary>
  ///条件2 
  /// </summary>
	public int buff2;
 /// <summary>
  ///开始条件 
  /// </summary>
	public int round_begin;
 /// <summary>
  ///结束条件 
  /// </summary>
	public int round_end;
 /// <summary>
  ///等级属性加成（格式为属性key） 
  /// </summary>
	public int level_attr;
 /// <summary>
  ///附加条件（具体定义查看战斗文档） 
  /// </summary>
	public AbilityConditon condition;
 /// <summary>
  ///效果概率 
  /// </summary>
	public int pro;
 /// <summary>
  ///免疫类型 
  /// </summary>
	public List<MianyiType> mianyi;
 /// <summary>
  ///是否开启阵法加成 
  /// </summary>
	public bool formation_effect;
}
