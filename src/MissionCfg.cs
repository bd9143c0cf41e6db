using System.Collections.Generic;

/// <summary>
/// Mission. Missions chain through pre_id and next_id. target is the goal value for condition,
/// mission_type sets how completion is judged, and traceId links to the quick jump.
/// </summary>
public class MissionCfg
{ /// <summary>
  ///任务id 
  /// </summary>
	public int id;
 /// <summary>
  ///前向任务 
  /// </summary>
	public int pre_id;
 /// <summary>
  ///后续任务 
  /// </summary>
	public int next_id;
 /// <summary>
  ///任务描述 
  /// </summary>
	public string desc;
 /// <summary>
  ///条件 
  /// </summary>
	public MissionCondition condition;
 /// <summary>
  ///目标数值 
  /// </summary>
	public int target;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///目标完成规则 
  /// </summary>
	public MissionType mission_type;
 /// <summary>
  ///特殊任务附加参数 
  /// </summary>
	public int param;
 /// <summary>
  ///快速到达 
  /// </summary>
	public int traceId;
}
