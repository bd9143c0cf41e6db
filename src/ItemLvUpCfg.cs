using System.Collections.Generic;

/// <summary>
/// Experience values per step for the item with this id.
/// </summary>
public class ItemLvUpCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///经验 
  /// </summary>
	public List<int> exps;
}
