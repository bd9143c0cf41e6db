/*
 * Keeps the guild skill upgrade cost table in memory, keyed by id and filled by the callback that
 * init gives the asset loader. It offers id, predicate and whole-table queries over the parsed
 * rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuildSkillCostProvider : Singleton<GuildSkillCostProvider>
    {
        // 行会技能升级消耗相关配置表
        private Dictionary<int, GuildSkillCostCfg> GuildSkillCostCfgs = new Dictionary<int, GuildSkillCostCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuildSkillCostCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // A row whose id repeats replaces the earlier one, and running init again
                    // overwrites matching ids without removing the others.
                    GuildSkillCostCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuildSkillCostCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuildSkillCostCfg GetConfById(int id)
        {
            // Unknown ids give null.
            if (!GuildSkillCostCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuildSkillCostCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuildSkillCostCfg GetConfByCondition(Func<GuildSkillCostCfg, bool> func)
        {
            // The predicate is called on each row until one returns true; that row is returned, or
            // null if none does.
            foreach (GuildSkillCostCfg cfg in GuildSkillCostCfgs.Values)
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
        public List<GuildSkillCostCfg> GetConfListByCondition(Func<GuildSkillCostCfg, bool> func)
        {
            // Collects every accepted row into a new list, which is empty if none match.
            List<GuildSkillCostCfg> cfgList = new List<GuildSkillCostCfg>();
            foreach (GuildSkillCostCfg cfg in GuildSkillCostCfgs.Values)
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
        public List<GuildSkillCostCfg> GetAllConfig()
        {
            // ToList takes a snapshot of the values, so later init calls do not change a list that
            // was already returned.
            return GuildSkillCostCfgs.Values.ToList();
        }
    }
