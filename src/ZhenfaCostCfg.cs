/// <summary>
/// Formation upgrade cost at the given level.
/// </summary>
public class ZhenfaCostCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///阵法等级 
  /// </summary>
	public int level;
 /// <summary>
  ///消耗 
  /// </summary>
	public int cost;
}
