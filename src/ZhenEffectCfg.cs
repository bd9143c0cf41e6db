using System.Collections.Generic;

/// <summary>
/// Formation effect. desc lists buff table ids. The effect_enhance lists add enhancements to
/// effect.
/// </summary>
public class ZhenEffectCfg
{ /// <summary>
  ///阵法id 
  /// </summary>
	public int id;
 /// <summary>
  ///阵法名字 
  /// </summary>
	public string name;
 /// <summary>
  ///阵法战斗效果 
  /// </summary>
	public List<int> effect;
 /// <summary>
  ///阵法战斗效果增强 
  /// </summary>
	public List<int> effect_enhance_cz;
 /// <summary>
  ///阵法战斗效果增强 
  /// </summary>
	public List<int> effect_enhance;
 /// <summary>
  ///阵法战斗效果增强 
  /// </summary>
	public List<int> effect_enhance_zhen;
 /// <summary>
  ///玩家获得阵法效果描述(对应buff表的ID) 
  /// </summary>
	public List<int> desc;
}
