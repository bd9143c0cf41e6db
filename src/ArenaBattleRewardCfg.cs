/// <summary>
/// One arena battle reward group. area holds the win condition as a key/value pair.
/// </summary>
public class ArenaBattleRewardCfg
{ /// <summary>
  ///组 
  /// </summary>
	public int id;
 /// <summary>
  ///战功道具 
  /// </summary>
	public int item_id;
 /// <summary>
  ///胜利条件 
  /// </summary>
	public PairConf area;
}
