/// <summary>
/// Guild mill tier. cost is spent per use, order_count is the number of orders and add_rate is the
/// reward multiplier.
/// </summary>
public class GuildMillCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///一次消耗 
  /// </summary>
	public int cost;
 /// <summary>
  ///订单数目 
  /// </summary>
	public int order_count;
 /// <summary>
  ///奖励倍率 
  /// </summary>
	public int add_rate;
}
