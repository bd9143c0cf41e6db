using System.Collections.Generic;

/// <summary>
/// Item drop. choose_data is the random big pack and random_data holds the random or fixed packs.
/// </summary>
public class ItemDropCfg
{ /// <summary>
  ///掉落id 
  /// </summary>
	public int id;
 /// <summary>
  ///随机大礼包[] 
  /// </summary>
	public List<PairConf> choose_data;
 /// <summary>
  ///随机礼包、固定礼包[] 
  /// </summary>
	public List<TripleConf> random_data;
}
