using System.Collections.Generic;

/// <summary>
/// Item definition. How sub_type is read depends on type: the weapon kind for weapons, the slot for
/// equipment, and custom values otherwise. need_count fragments compose into compose_target.
/// </summary>
public class ItemCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
	/// <summary>
	/// Display name of the item.
	/// </summary>
	public string name;
 /// <summary>
  ///道具描述 
  /// </summary>
	public string desc;
 /// <summary>
  ///品质 
  /// </summary>
	public int quality;
 /// <summary>
  ///道具大类（武器，装备） 
  /// </summary>
	public ItemType type;
 /// <summary>
  ///道具子类（道具的子类型定义，道具类型为武器[武器类型定义],装备[槽位定义]，其他道具[自定义],[variable1:0=>经验书1]） 
  /// </summary>
	public int sub_type;
 /// <summary>
  ///需求碎片 
  /// </summary>
	public int need_count;
 /// <summary>
  ///合成目标 
  /// </summary>
	public int compose_target;
 /// <summary>
  ///出售价值 
  /// </summary>
	public int sell_coin;
 /// <summary>
  ///分解产出 
  /// </summary>
	public int resolve;
 /// <summary>
  ///使用功能 
  /// </summary>
	public ItemUseFunc use_func;
 /// <summary>
  ///使用参数 
  /// </summary>
	public int use_param;
 /// <summary>
  ///使用所需道具 
  /// </summary>
	public int need_item;
 /// <summary>
  ///基础属性（固定生成属性） 
  /// </summary>
	public List<AttributeKV> base_attr;
 /// <summary>
  ///随机属性（备选随机属性） 
  /// </summary>
	public List<TripleConf> random_attr;
}
