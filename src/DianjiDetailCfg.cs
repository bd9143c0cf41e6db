/// <summary>
/// Dianji detail. need and reward are key/value pairs, and time is the duration the entry takes.
/// </summary>
public class DianjiDetailCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///名称 
  /// </summary>
	public string name;
 /// <summary>
  ///书本品质 
  /// </summary>
	public int quality;
 /// <summary>
  ///需求 
  /// </summary>
	public PairConf need;
 /// <summary>
  ///获取奖励 
  /// </summary>
	public PairConf reward;
 /// <summary>
  ///耗时 
  /// </summary>
	public int time;
}
