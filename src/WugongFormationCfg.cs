using System.Collections.Generic;

/// <summary>
/// Wugong formation. formation lists its ids. isShow is an int flag that controls display.
/// </summary>
public class WugongFormationCfg
{ /// <summary>
  ///武功阵法id 
  /// </summary>
	public int id;
 /// <summary>
  ///阵法 
  /// </summary>
	public List<int> formation;
 /// <summary>
  ///阵法名称 
  /// </summary>
	public string name;
 /// <summary>
  ///是否显示 
  /// </summary>
	public int isShow;
}
