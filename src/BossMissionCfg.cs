using System.Collections.Generic;

/// <summary>
/// Boss mission. type picks the rule and target is the number of kills or challenges needed. For
/// example, type 2 means 3 defeats.
/// </summary>
public class BossMissionCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///任务类型，1：完成1次击败，2:完成3次击败，3：完成10.次击败，4：发起3场挑战，5：发起10场挑战 
  /// </summary>
	public int type;
 /// <summary>
  ///击败次数 
  /// </summary>
	public int target;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<PairConf> reward;
}
