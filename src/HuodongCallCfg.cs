using System.Collections.Generic;

/// <summary>
/// Activity call reward, granted once process is reached.
/// </summary>
public class HuodongCallCfg
{ /// <summary>
  ////id 
  /// </summary>
	public int id;
 /// <summary>
  ///条件 
  /// </summary>
	public int process;
 /// <summary>
  ///活动id 
  /// </summary>
	public int huodong_id;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<PairConf> reward;
}
