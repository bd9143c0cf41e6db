using System.Collections.Generic;

/// <summary>
/// Dianji entry. Each id must be a single power of two from 1 to 512, so that ids can combine as
/// bit flags. limit is the number of layers between each opening of a study slot.
/// </summary>
public class DianjiCfg
{ /// <summary>
  ///基础ID(ID只能是1，2，4，8，16，32，64，128，256,512) 
  /// </summary>
	public int id;
 /// <summary>
  ///名称 
  /// </summary>
	public string name;
 /// <summary>
  ///研习格子开放间隔层数 
  /// </summary>
	public int limit;
 /// <summary>
  ///战力属性 
  /// </summary>
	public BattleAttribute attr_type;
 /// <summary>
  ///首录属性预览 
  /// </summary>
	public List<PairConf> shoulu_attr;
 /// <summary>
  ///研习后属性 
  /// </summary>
	public List<PairConf> study_attr;
 /// <summary>
  ///消耗珠数 
  /// </summary>
	public PairConf zhushu_cost;
 /// <summary>
  ///研习全开奖励 
  /// </summary>
	public PairConf study_all_reward;
 /// <summary>
  ///首录需求 
  /// </summary>
	public List<int> shoulu_need;
}
