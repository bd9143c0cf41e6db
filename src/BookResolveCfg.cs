/// <summary>
/// Result of resolving books of a given quality and type: count is the number produced.
/// </summary>
public class BookResolveCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///品质 
  /// </summary>
	public int quality;
 /// <summary>
  ///数目 
  /// </summary>
	public int count;
 /// <summary>
  ///类型 
  /// </summary>
	public ItemType type;
}
