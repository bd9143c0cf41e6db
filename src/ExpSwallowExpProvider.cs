/*
 * Loads the experience swallow table into an id-keyed dictionary and serves lookups from it.
 * GetSwallowByDiffLevel picks a row by level difference and a column by quality. The dictionary is
 * filled only by the callback that init passes to the asset loader, so lookups made before it runs
 * find nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ExpSwallowExpProvider : Singleton<ExpSwallowExpProvider>
    {
        // 经验吞噬经验相关配置表
        private Dictionary<int, ExpSwallowExpCfg> ExpSwallowExpCfgs = new Dictionary<int, ExpSwallowExpCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<ExpSwallowExpCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Later rows with the same id replace earlier ones.
                    ExpSwallowExpCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("ExpSwallowExpCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public ExpSwallowExpCfg GetConfById(int id)
        {
            if (!ExpSwallowExpCfgs.ContainsKey(id))
            {
                return null;
            }
            return ExpSwallowExpCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public ExpSwallowExpCfg GetConfByCondition(Func<ExpSwallowExpCfg, bool> func)
        {
            foreach (ExpSwallowExpCfg cfg in ExpSwallowExpCfgs.Values)
            {
                if (func(cfg))
                {
                    return cfg;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过条件获取多个配置
        /// </summary>
        public List<ExpSwallowExpCfg> GetConfListByCondition(Func<ExpSwallowExpCfg, bool> func)
        {
            // Returns a fresh list, empty when nothing matches, so callers may modify it without
            // touching the table.
            List<ExpSwallowExpCfg> cfgList = new List<ExpSwallowExpCfg>();
            foreach (ExpSwallowExpCfg cfg in ExpSwallowExpCfgs.Values)
            {
                if (func(cfg))
                {
                    cfgList.Add(cfg);
                }
            }
            return cfgList;
        }

        /// <summary>
        /// 获得全部配置
        /// </summary>
        public List<ExpSwallowExpCfg> GetAllConfig()
        {
            return ExpSwallowExpCfgs.Values.ToList();
        }

    /// <summary>
    /// 根据难度获取吞噬经验
    /// </summary>
    /// <param name="diffLevel">境界（选择的天赋境界-已洗练的天赋境界）</param>
    /// <param name="quality">公参_品质</param>
    public int GetSwallowByDiffLevel(int diffLevel, int quality)
    {
        // 最小为0
        diffLevel = Math.Max(diffLevel, 0);
        // After the clamp, a difference of -2 reads row 0, the same as a difference of 0.
        ExpSwallowExpCfg expCfg = GetConfById(diffLevel);
        if (expCfg == null)
        {
            return 0;
        }
        // quality is 1-based, so quality 3 reads exp[2]; a missing row has already returned 0
        // above.
        return expCfg.exp[quality - 1];
    }
}
