using System.Collections.Generic;

/// <summary>
/// One tier of cumulative charge within an activity. need is the threshold for this tier, and
/// reward lists the packs granted on reaching it.
/// </summary>
public class AccChargeCfg
{ /// <summary>
  ///id
  /// </summary>
	public int id;
 /// <summary>
  ///需求
  /// </summary>
	public int need;
 /// <summary>
  ///礼包[]
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///活动ID
  /// </summary>
	public int huodong_id;
}
