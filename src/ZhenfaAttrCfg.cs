using System.Collections.Generic;

/// <summary>
/// Formation attributes. id packs 2 digits of type, 1 digit of rank and 2 digits of level, so type
/// 3, rank 1, level 5 gives 3105.
/// </summary>
public class ZhenfaAttrCfg
{ /// <summary>
  ///阵法索引（2位阵法类型+阵法阶级+2位阵法等级） 
  /// </summary>
	public int id;
 /// <summary>
  ///阵法类型对应zhen枚举 
  /// </summary>
	public int zhenfa_type;
 /// <summary>
  ///阵法属性 
  /// </summary>
	public List<AttributeKV> attr;
 /// <summary>
  ///额外加成属性 
  /// </summary>
	public List<AttributeKV> add_attr;
 /// <summary>
  ///附加buff 
  /// </summary>
	public int buff;
 /// <summary>
  ///buff显示名字 
  /// </summary>
	public string buff_desc;
}
