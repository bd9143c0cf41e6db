using System.Collections.Generic;

/// <summary>
/// Menpai base data. wugong is a list of slot groups, each a list of ids.
/// </summary>
public class MenpaiCfg
{ /// <summary>
  ///门派id 
  /// </summary>
	public int id;
 /// <summary>
  ///基础属性 
  /// </summary>
	public List<AttributeKV> base_attr;
 /// <summary>
  ///武功槽位 
  /// </summary>
	public List<List<int>> wugong;
}
