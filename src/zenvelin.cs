using System.Collections.Generic;

public class BuffCfg
{
    /// <summary>
    /// 编号
    /// </summary>
    public int id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    public BuffType buff_type;
    public int param1;
    public int parma2;
    public int param3;
    /// <summary>
    /// Left unassigned, self and nice both stay false.
    /// </summary>
    public bool self;
    public bool nice;
    public int up_id;
}

public class ChargeCfg
{
    /// <summary>
    /// 编号
    /// </summary>
    public int id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    public string product_name;
    public int product_price;
    public int dollar_price;
    public int showType;
}

public class EquipCfg
{
    /// <summary>
    /// 编号
    /// </summary>
    public int id;
    /// <summary>
    /// 属性编号
    /// </summary>
    public int attr_id;
    /// <summary>
    /// 属性比例
    /// </summary>
    public double attr_rate;
    /// <summary>
    /// Defaults to null, not an empty list, since no initializer is given, so readers must check
    /// before iterating.
    /// </summary>
    public List<BattleAttribute> ext_attr;
    /// <summary>
    /// 位置
    /// </summary>
    public EquipPos pos;
    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    public int max_level;
    public int quality;
    public int type;
}
