/// <summary>
/// Quick-jump entry that belongs to the feature fun_id.
/// </summary>
public class TraceDescCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///所属功能 
  /// </summary>
	public int fun_id;
 /// <summary>
  ///名字 
  /// </summary>
	public string name;
 /// <summary>
  ///快速前往描述 
  /// </summary>
	public string desc;
}
