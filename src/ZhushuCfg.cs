using System.Collections.Generic;

/// <summary>
/// Attribute lists for the nine zhushu grids, one field per grid.
/// </summary>
public class ZhushuCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///第一格属性 
  /// </summary>
	public List<AttributeKV> grid1_attr;
 /// <summary>
  ///第二格属性 
  /// </summary>
	public List<AttributeKV> grid2_attr;
 /// <summary>
  ///第三格属性 
  /// </summary>
	public List<AttributeKV> grid3_attr;
 /// <summary>
  ///第四格属性 
  /// </summary>
	public List<AttributeKV> grid4_attr;
 /// <summary>
  ///第五格属性 
  /// </summary>
	public List<AttributeKV> grid5_attr;
 /// <summary>
  ///第六格属性 
  /// </summary>
	public List<AttributeKV> grid6_attr;
 /// <summary>
  ///第七格属性 
  /// </summary>
	public List<AttributeKV> grid7_attr;
 /// <summary>
  ///第八格属性 
  /// </summary>
	public List<AttributeKV> grid8_attr;
 /// <summary>
  ///第九格属性 
  /// </summary>
	public List<AttributeKV> grid9_attr;
}
