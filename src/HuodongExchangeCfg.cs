/// <summary>
/// Exchange entry. Ids 1 to 1000 are codes and 1001 to 2000 are activity exchanges. goods is gained
/// for price, at most limit times.
/// </summary>
public class HuodongExchangeCfg
{ /// <summary>
  ///ID（0,1000] 兑换码， [1001,2000] 活动兑换 
  /// </summary>
	public int id;
 /// <summary>
  ///活动id 
  /// </summary>
	public int huodong_id;
 /// <summary>
  ///兑换物品 
  /// </summary>
	public PairConf goods;
 /// <summary>
  ///次数 
  /// </summary>
	public int limit;
 /// <summary>
  ///消耗 
  /// </summary>
	public PairConf price;
}
