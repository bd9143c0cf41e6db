/// <summary>
/// A single battle attribute together with its amount. Many tables reuse it as a list element.
/// </summary>
public class AttributeKV
{ /// <summary>
  ///key 
  /// </summary>
	public BattleAttribute key;
 /// <summary>
  ///value 
  /// </summary>
	public int value;
}
