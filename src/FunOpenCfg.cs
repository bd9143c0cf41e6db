/// <summary>
/// Conditions that unlock a feature: role level, menpai level, vip level, tower layer, guild level
/// and server-open day. tip_info, fun_title and fun_info are display text. jump_state is defined on
/// the client side.
/// </summary>
public class FunOpenCfg
{ /// <summary>
  ///功能id 
  /// </summary>
	public int id;
 /// <summary>
  ///功能名称 
  /// </summary>
	public string fun_name;
 /// <summary>
  ///角色开放等级 
  /// </summary>
	public int level;
 /// <summary>
  ///门派开放等级 
  /// </summary>
	public int menpai_level;
 /// <summary>
  ///Vip开放等级 
  /// </summary>
	public int vip_level;
 /// <summary>
  ///闯塔开放需求层数 
  /// </summary>
	public int dungeon_layer;
 /// <summary>
  ///联盟开放等级 
  /// </summary>
	public int guild_level;
 /// <summary>
  ///开服开放条件 
  /// </summary>
	public int open_server_day;
 /// <summary>
  ///提示信息 
  /// </summary>
	public string tip_info;
 /// <summary>
  ///跳转状态(根据客服端定义) 
  /// </summary>
	public int jump_state;
 /// <summary>
  ///功能标题 
  /// </summary>
	public string fun_title;
 /// <summary>
  ///简介信息 
  /// </summary>
	public string fun_info;
}
