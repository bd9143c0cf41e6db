using System.Collections.Generic;

/// <summary>
/// Activity login reward. day is the day count and huodong_id is the owning activity.
/// </summary>
public class HuodongAccLoginCfg
{ /// <summary>
  ////id 
  /// </summary>
	public int id;
 /// <summary>
  ///第几天 
  /// </summary>
	public int day;
 /// <summary>
  ///礼包 
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///活动ID 
  /// </summary>
	public int huodong_id;
}
