using System.Collections.Generic;

/// <summary>
/// Wugong return cost. A quality of -1 means no cycling. level is the base level, compared with
/// level 1.
/// </summary>
public class WgZsCostCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///类型（隐居返还游侠经验） 
  /// </summary>
	public int type;
 /// <summary>
  ///消耗 
  /// </summary>
	public List<PairConf> cost;
 /// <summary>
  ///返还经验 
  /// </summary>
	public int jingyan;
 /// <summary>
  ///返还铜币 
  /// </summary>
	public int coin;
 /// <summary>
  ///需要主角等级 
  /// </summary>
	public int need_level;
 /// <summary>
  ///品质(-1表示不循环) 
  /// </summary>
	public int quality;
 /// <summary>
  ///基准等级(相比于1级，应当消耗的经验) 
  /// </summary>
	public int level;
}
