/// <summary>
/// Shop refresh price. It applies while the refresh count is between times_begin and times_end for
/// this type and sub_type.
/// </summary>
public class ShopFreshCostCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///类型（神秘商店，功能商店） 
  /// </summary>
	public FuncShopType type;
 /// <summary>
  ///子类型 
  /// </summary>
	public int sub_type;
 /// <summary>
  ///起始次数 
  /// </summary>
	public int times_begin;
 /// <summary>
  ///截止次数 
  /// </summary>
	public int times_end;
 /// <summary>
  ///价格 
  /// </summary>
	public PairConf cost;
}
