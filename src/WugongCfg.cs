using System.Collections.Generic;
/// <summary>
/// Wugong definition. zhaoshi_name and zhaoshi_id are parallel lists. quality text is kept on the
/// client. max_break caps breaks, and formation_effect is the formation effect id.
/// </summary>
public class WugongCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///武功名字 
  /// </summary>
	public string name;
 /// <summary>
  ///可用 
  /// </summary>
	public bool avaliable;
 /// <summary>
  ///合成武功所需祖传诀等级 
  /// </summary>
	public List<int> composite_need;
 /// <summary>
  ///来源类型 
  /// </summary>
	public int from_type;
 /// <summary>
  ///武功品质,对应字段文字描述企划提供，客户端自己维护 
  /// </summary>
	public int quality;
 /// <summary>
  ///武功修炼所需境界 
  /// </summary>
	public int jj_cost;
 /// <summary>
  ///武功类型 
  /// </summary>
	public WugongType type;
 /// <summary>
  ///武学战力 
  /// </summary>
	public int power;
 /// <summary>
  ///运气内力消耗 
  /// </summary>
	public int cost_nei;
 /// <summary>
  ///武学基础属性 
  /// </summary>
	public List<AttributeKV> attr;
 /// <summary>
  ///特效变化 
  /// </summary>
	public List<int> zhao_effect;
 /// <summary>
  ///特效变化描述 
  /// </summary>
	public string zhan_effect_desc;
 /// <summary>
  ///合成特效 
  /// </summary>
	public List<int> composite_effect;
 /// <summary>
  ///合成描述 
  /// </summary>
	public string composite_effect_desc;
 /// <summary>
  ///武学最大突破等级 
  /// </summary>
	public int max_break;
 /// <summary>
  ///武学阵法效果 
  /// </summary>
	public int formation_effect;
 /// <summary>
  ///武学阵法效果描述 
  /// </summary>
	public string formation_effect_desc;
 /// <summary>
  ///招式名字（for 显示） 
  /// </summary>
	public List<string> zhaoshi_name;
 /// <summary>
  ///招式id（武学id） 
  /// </summary>
	public List<int> zhaoshi_id;
 /// <summary>
  ///辅助名字 
  /// </summary>
	public List<string> fuzhu_namee;
}
