using System.Collections.Generic;

/// <summary>
/// One step of ad progress. Reaching need grants the listed packs. The field spelling is kept
/// because it has to match the JSON key.
/// </summary>
public class AdProcessCfg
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
	public List<PairConf> rewrad;
}
