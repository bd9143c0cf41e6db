using System.Collections.Generic;

/// <summary>
/// Quick-jump ids for the feature with this id.
/// </summary>
public class TraceFunCfg
{ /// <summary>
  ///功能id 
  /// </summary>
	public int id;
 /// <summary>
  ///快速前往id列表 
  /// </summary>
	public List<int> trace_ids;
}
