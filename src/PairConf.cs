/// <summary>
/// Generic key/value pair used for rewards, costs and ranges. Its meaning depends on the field that
/// holds it.
/// </summary>
public class PairConf
{ /// <summary>
  ///键 
  /// </summary>
	public int key;
 /// <summary>
  ///值 
  /// </summary>
	public int value;
}
