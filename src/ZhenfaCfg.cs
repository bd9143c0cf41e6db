using System.Collections.Generic;

/// <summary>
/// Formation type. level_attr gives the features unlocked by upgrading, and lv_cost is the growth
/// per level.
/// </summary>
public class ZhenfaCfg
{ /// <summary>
  ///阵法类型 
  /// </summary>
	public int id;
 /// <summary>
  ///阵法名称 
  /// </summary>
	public string name;
 /// <summary>
  ///阵法升级开启功能 
  /// </summary>
	public List<int> level_attr;
 /// <summary>
  ///附加属性 
  /// </summary>
	public List<int> additions;
 /// <summary>
  ///升级成长 
  /// </summary>
	public int lv_cost;
}
