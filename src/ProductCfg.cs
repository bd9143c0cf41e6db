using System.Collections.Generic;

/// <summary>
/// Purchasable product. chargeId matches the id used by the payment SDK. gift_type 1 is a daily
/// reward; other values are one-time.
/// </summary>
public class ProductCfg
{ /// <summary>
  ////订单id 
  /// </summary>
	public int id;
 /// <summary>
  ///name 
  /// </summary>
	public string name;
 /// <summary>
  ///desc 
  /// </summary>
	public string desc;
 /// <summary>
  ///对应sdk中的id 
  /// </summary>
	public int chargeId;
 /// <summary>
  ///价格 
  /// </summary>
	public int product_price;
 /// <summary>
  ///每天购买之后获得的钻石数 
  /// </summary>
	public List<PairConf> dailyGain;
 /// <summary>
  ///首冲奖励 
  /// </summary>
	public int first_reward;
 /// <summary>
  ///奖励 
  /// </summary>
	public int reward;
 /// <summary>
  ///限制 
  /// </summary>
	public int limit;
 /// <summary>
  ///礼包类型（每日奖励：1，一次性奖励） 
  /// </summary>
	public int gift_type;
 /// <summary>
  ///礼包奖励 
  /// </summary>
	public List<PairConf> gift_reward;
}
