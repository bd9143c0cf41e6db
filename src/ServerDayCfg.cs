using System.Collections.Generic;

/// <summary>
/// Server day display. items, name and half_price are grouped per day entry.
/// </summary>
public class ServerDayCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///展示的道具 
  /// </summary>
	public List<List<int>> items;
 /// <summary>
  ///name 
  /// </summary>
	public List<string> name;
 /// <summary>
  ///半价 
  /// </summary>
	public List<TripleConf> half_price;
}
