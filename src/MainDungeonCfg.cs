using System.Collections.Generic;

/// <summary>
/// Main dungeon stage. quality uses the item quality enum. level_drop, exp, soule, copper and drop
/// apply when no battle power is gained. The level_* fields and dianji_level are level-based drops.
/// last_one marks the final stage.
/// </summary>
public class MainDungeonCfg
{ /// <summary>
  ///副本ID 
  /// </summary>
	public int id;
 /// <summary>
  ///副本名称 
  /// </summary>
	public string name;
 /// <summary>
  ///副本品质（所有副本品质类型定义） 
  /// </summary>
	public ItemQuality quality;
 /// <summary>
  ///怪物 
  /// </summary>
	public int monster;
 /// <summary>
  ///等级 
  /// </summary>
	public int level;
 /// <summary>
  ///副本所属章节 
  /// </summary>
	public int chapter;
 /// <summary>
  ///是最后一关 
  /// </summary>
	public bool last_one;
 /// <summary>
  ///关卡掉落（若没有获得战力是掉落的道具） 
  /// </summary>
	public List<PairConf> level_drop;
 /// <summary>
  ///无战力时掉落经验 
  /// </summary>
	public int exp;
 /// <summary>
  ///无战力时掉落魂魄 
  /// </summary>
	public int soule;
 /// <summary>
  ///无战力时掉落铜币 
  /// </summary>
	public int copper;
 /// <summary>
  ///无战力时掉落道具 
  /// </summary>
	public List<int> drop;
 /// <summary>
  ///需要等级 
  /// </summary>
	public int need_level;
 /// <summary>
  ///等级掉落经验 
  /// </summary>
	public int level_exp;
 /// <summary>
  ///等级掉落铜币 
  /// </summary>
	public int level_coin;
 /// <summary>
  ///等级掉落学习 
  /// </summary>
	public int level_xuexi;
 /// <summary>
  ///等级掉落典籍等级 
  /// </summary>
	public int dianji_level;
}
