/// <summary>
/// Qizhen item. type 1 is a spirit stone, and quality and sub_type refine it.
/// </summary>
public class QizhenCfg
{ /// <summary>
  ///奇珍id 
  /// </summary>
	public int id;
 /// <summary>
  ///名字 
  /// </summary>
	public string name;
 /// <summary>
  ///品级（灵石有不同品级） 
  /// </summary>
	public int quality;
 /// <summary>
  ///灵石属性 
  /// </summary>
	public AttributeKV attr;
 /// <summary>
  ///主类型（奇珍的具体类型，查看枚举定义描述） 【1：灵石】 
  /// </summary>
	public QizhenType type;
 /// <summary>
  ///子类型(灵石具体类型): 
  /// </summary>
	public int sub_type;
}
