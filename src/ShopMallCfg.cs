using System.Collections.Generic;

/// <summary>
/// Mall goods. item_count of item_id is bought for price, at most buy_limit times.
/// </summary>
public class ShopMallCfg
{ /// <summary>
  ///组 
  /// </summary>
	public int id;
 /// <summary>
  ///名称 
  /// </summary>
	public string name;
 /// <summary>
  ///道具ID 
  /// </summary>
	public int item_id;
 /// <summary>
  ///物品个数 
  /// </summary>
	public int item_count;
 /// <summary>
  ///消耗 
  /// </summary>
	public List<TripleConf> price;
 /// <summary>
  ///购买次数限制 
  /// </summary>
	public int buy_limit;
}
