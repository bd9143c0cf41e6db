/// <summary>
/// One guide step. Steps chain through next_id, and each shows once need_level and need_layer are
/// met. Any desc other than 0 is shown as the in-guide description. The param strings are free-form
/// arguments.
/// </summary>
public class GuideCfg
{ /// <summary>
  ///引导组成id 
  /// </summary>
	public int id;
 /// <summary>
  ///下一引导id 
  /// </summary>
	public int next_id;
 /// <summary>
  ///引导类型 
  /// </summary>
	public int type;
 /// <summary>
  ///冒头显示（需要的角色等级） 
  /// </summary>
	public int need_level;
 /// <summary>
  ///冒头显示（需要的已完成关卡） 
  /// </summary>
	public int need_layer;
 /// <summary>
  ///引导奖励 
  /// </summary>
	public int exp;
 /// <summary>
  ///描述内容，非 0 即为 引导内的描述 
  /// </summary>
	public string desc;
 /// <summary>
  ///参数 
  /// </summary>
	public string param;
 /// <summary>
  ///偏移 
  /// </summary>
	public string pos_offset;
 /// <summary>
  ///功能方法 
  /// </summary>
	public string func_string;
 /// <summary>
  ///参数1 
  /// </summary>
	public string param1;
 /// <summary>
  ///参数2 
  /// </summary>
	public string param2;
 /// <summary>
  ///参数3 
  /// </summary>
	public string param3;
 /// <summary>
  ///扩展参数1 
  /// </summary>
	public string param4;
 /// <summary>
  ///扩展参数2 
  /// </summary>
	public string param5;
}
