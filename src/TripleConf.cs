/// <summary>
/// Triple. a is a forward index, b is a reverse index and c is the value.
/// </summary>
public class TripleConf
{ /// <summary>
  ///正序索引 
  /// </summary>
	public int a;
 /// <summary>
  ///倒序索引 
  /// </summary>
	public int b;
 /// <summary>
  ///数值 
  /// </summary>
	public int c;
}
