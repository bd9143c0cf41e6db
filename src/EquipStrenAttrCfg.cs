using System.Collections.Generic;

/// <summary>
/// Attribute bonuses for one enhancement index.
/// </summary>
public class EquipStrenAttrCfg
{ /// <summary>
  ///index 
  /// </summary>
	public int id;
 /// <summary>
  ///加成属性 
  /// </summary>
	public List<AttributeKV> base_attr;
}
