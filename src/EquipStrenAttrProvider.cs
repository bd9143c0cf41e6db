/*
 * Loads equipment strengthening attribute records keyed by id from EquipStrenAttrCfg.json and
 * derives an equipment item's base attributes from them. GetBaseAttrByConf links the two tables:
 * the EquipCfg names a strengthening record through attr_id and supplies the scale factor
 * attr_rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class EquipStrenAttrProvider :Singleton<EquipStrenAttrProvider>
{
    private Dictionary<int,EquipStrenAttrCfg> EquipStrenAttrCfgs = new Dictionary<int, EquipStrenAttrCfg>();
    
    public void init() 
    {
        Action<string> completedCallback = (jsonString)=>{
            foreach(EquipStrenAttrCfg cfg in LitJson.JsonMapper.ToObject<EquipStrenAttrCfg[]>(jsonString))
            {
                // A repeated id overwrites the earlier record.
                EquipStrenAttrCfgs[cfg.id] = cfg;
            }
        };
        
        AssetManager.instance.LoadTextAssetSync("EquipStrenAttrCfg.json", completedCallback);
    }

    /// <summary>
    /// Returns null for an unknown id, which GetBaseAttrByConf treats as having no attributes.
    /// </summary>
    public EquipStrenAttrCfg GetConfById(int id)
    {
        if (!EquipStrenAttrCfgs.ContainsKey(id))
            return null;
        return EquipStrenAttrCfgs[id];
    }
    
    public EquipStrenAttrCfg GetConfByCondition(Func<EquipStrenAttrCfg, bool> func)
    {
        foreach (var conf in EquipStrenAttrCfgs.Values)
        {
            if (func(conf))
                return conf;
        }
        return null;
    }
    
    /// <summary>
    /// Returns an empty list, not null, when nothing matches.
    /// </summary>
    public List<EquipStrenAttrCfg> GetConfListByCondition(Func<EquipStrenAttrCfg, bool> func)
    {
        var confList = new List<EquipStrenAttrCfg>();
        foreach (var conf in EquipStrenAttrCfgs.Values)
        {
            if (func(conf))
                confList.Add(conf);
        }
        return confList;
    }
    
    public List<EquipStrenAttrCfg> GetAllConfig()
    {
        return EquipStrenAttrCfgs.Values.ToList();
    }
    
    /// <summary>
    /// Returns an empty list, never null, when attr_rate is zero or attr_id names no record.
    /// </summary>
    public List<AttributeKV> GetBaseAttrByConf(EquipCfg conf)
    {
        var result = new List<AttributeKV>();
        
        if (conf.attr_rate == 0)
            return result;
        var strenAttrConf = GetConfById(conf.attr_id);
        if (strenAttrConf == null)
            return result;
        
        // Each base attribute is copied into a new AttributeKV, so the stored record is left
        // unchanged. The value is scaled by attr_rate, and the int cast drops any fraction; for
        // example, a value of 15 at a rate of 1.5 gives 22.
        foreach (var attr in strenAttrConf.base_attr)
        {
            var check = new AttributeKV();
            check.key = attr.key;
            check.value = (int)(attr.value * conf.attr_rate);
            result.Add(check);
        }
        return result;
    }
}
