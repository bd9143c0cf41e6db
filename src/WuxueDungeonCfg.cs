using System.Collections.Generic;

/// <summary>
/// Wuxue dungeon. id is packed as 4+3+3 digits. first_reward is granted once, and reward always
/// drops.
/// </summary>
public class WuxueDungeonCfg
{ /// <summary>
  ///id(LTID, 4 + 3 + 3) 
  /// </summary>
	public int id;
 /// <summary>
  ///武学副本分类 
  /// </summary>
	public int type;
 /// <summary>
  ///副本等级 
  /// </summary>
	public int level;
 /// <summary>
  ///副本Boss 
  /// </summary>
	public int monster;
 /// <summary>
  ///首通奖励 
  /// </summary>
	public List<PairConf> first_reward;
 /// <summary>
  ///奖励（必掉落） 
  /// </summary>
	public List<PairConf> reward;
}
