/// <summary>
/// Guild mill order. time is how long it takes to complete, reward_1 and reward_2 are paid out and
/// cost is spent.
/// </summary>
public class GuildMillOrderCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///完成耗时 
  /// </summary>
	public int time;
 /// <summary>
  ///完成奖励1 
  /// </summary>
	public int reward_1;
 /// <summary>
  ///完成奖励2 
  /// </summary>
	public int reward_2;
 /// <summary>
  ///花费 
  /// </summary>
	public int cost;
	/// <summary>
	/// Rate for this order.
	/// </summary>
	public int rate;
}
