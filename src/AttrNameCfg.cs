/// <summary>
/// Display name for an attribute, keyed by id.
/// </summary>
public class AttrNameCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///属性名称 
  /// </summary>
	public string name;
}
