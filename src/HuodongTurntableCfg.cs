/// <summary>
/// One turntable slot. index is the position on the wheel and rate is the weight for this slot.
/// </summary>
public class HuodongTurntableCfg
{ /// <summary>
  ////id 
  /// </summary>
	public int id;
 /// <summary>
  ///活动id 
  /// </summary>
	public int huodong_id;
 /// <summary>
  ///奖励 
  /// </summary>
	public PairConf reward;
 /// <summary>
  ///概率 
  /// </summary>
	public int rate;
 /// <summary>
  ///在转盘上的位置 
  /// </summary>
	public int index;
}
