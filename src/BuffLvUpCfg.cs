/// <summary>
/// Per-level buff parameters. What param1 to param3 mean depends on type.
/// </summary>
public class BuffLvUpCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///类型 
  /// </summary>
	public int type;
 /// <summary>
  ///级别 
  /// </summary>
	public int level;
 /// <summary>
  ///额外参数 
  /// </summary>
	public int param1;
 /// <summary>
  ///额外参数 
  /// </summary>
	public int param2;
 /// <summary>
  ///额外参数 
  /// </summary>
	public int param3;
}
