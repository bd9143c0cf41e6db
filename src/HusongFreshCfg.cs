/// <summary>
/// Cost for one escort refresh.
/// </summary>
public class HusongFreshCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///刷新消耗 
  /// </summary>
	public int cost;
}
