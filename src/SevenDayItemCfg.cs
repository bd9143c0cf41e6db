using System.Collections.Generic;

/// <summary>
/// Seven-day task. The last value in target is an extra parameter, not a goal. reward holds one
/// list per tier.
/// </summary>
public class SevenDayItemCfg
{ /// <summary>
  ///索引 
  /// </summary>
	public int id;
 /// <summary>
  ///任务内容类型 
  /// </summary>
	public SevenCondition type;
 /// <summary>
  ///目标值（最后参数为附件参数） 
  /// </summary>
	public List<int> target;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<List<PairConf>> reward;
 /// <summary>
  ///快速前往 
  /// </summary>
	public int traceId;
}
