/// <summary>
/// Arena score rule. score and diff_score are ranges held as pairs. win_score and lose_core are the
/// points for a win or a loss.
/// </summary>
public class ArenaScoreCfg
{ /// <summary>
  ///组 
  /// </summary>
	public int id;
 /// <summary>
  ///积分区间 
  /// </summary>
	public PairConf score;
 /// <summary>
  ///积分区间 
  /// </summary>
	public PairConf diff_score;
 /// <summary>
  ///胜负积分 
  /// </summary>
	public int win_score;
 /// <summary>
  ///胜负积分 
  /// </summary>
	public int lose_core;
}
