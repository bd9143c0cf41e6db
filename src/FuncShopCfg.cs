using System.Collections.Generic;

/// <summary>
/// Function shop goods. limit_type 0 limits by level and 1 limits by vip. buy_limit is the maximum
/// number of purchases.
/// </summary>
public class FuncShopCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///道具id 
  /// </summary>
	public int item_id;
 /// <summary>
  ///物品数量 
  /// </summary>
	public int item_count;
 /// <summary>
  ///价格 
  /// </summary>
	public List<PairConf> price;
 /// <summary>
  ///商店类型（神秘商店，招募商店） 
  /// </summary>
	public FuncShopType type;
 /// <summary>
  ///优惠 
  /// </summary>
	public int discount;
 /// <summary>
  ///商店子类型 
  /// </summary>
	public int sub_type;
 /// <summary>
  ///购买限制（购买次数） 
  /// </summary>
	public int buy_limit;
 /// <summary>
  ///限制类型（0,等级，1，vip） 
  /// </summary>
	public int limit_type;
}
