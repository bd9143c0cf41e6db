using System.Collections.Generic;

/// <summary>
/// Title. level_need and attrs are parallel lists, so attrs[i] applies at level_need[i].
/// </summary>
public class TitleCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
	/// <summary>
	/// Title type.
	/// </summary>
	public int type;
	/// <summary>
	/// Title subtype.
	/// </summary>
	public int sub_type;
 /// <summary>
  ///称号类型 
  /// </summary>
	public TitleCondition condition;
 /// <summary>
  ///称号名字 
  /// </summary>
	public string name;
 /// <summary>
  ///属性等级需求 
  /// </summary>
	public List<int> level_need;
 /// <summary>
  ///属性列表 
  /// </summary>
	public List<List<AttributeKV>> attrs;
}
