/*
 * Loads the guild skill level-up table into a dictionary keyed by row id and answers queries from
 * it by id, by predicate, or for all rows. The dictionary is filled by the callback that init
 * hands to the asset loader, which parses the JSON as an array of rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuildSkillLevelUpProvider : Singleton<GuildSkillLevelUpProvider>
    {
        // 行会技能升级相关配置表
        private Dictionary<int, GuildSkillLevelUpCfg> GuildSkillLevelUpCfgs = new Dictionary<int, GuildSkillLevelUpCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuildSkillLevelUpCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Later rows with a repeated id overwrite earlier ones.
                    GuildSkillLevelUpCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuildSkillLevelUpCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuildSkillLevelUpCfg GetConfById(int id)
        {
            // Returns null when the id is absent, so callers should check before using the result.
            if (!GuildSkillLevelUpCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuildSkillLevelUpCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuildSkillLevelUpCfg GetConfByCondition(Func<GuildSkillLevelUpCfg, bool> func)
        {
            foreach (GuildSkillLevelUpCfg cfg in GuildSkillLevelUpCfgs.Values)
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
        public List<GuildSkillLevelUpCfg> GetConfListByCondition(Func<GuildSkillLevelUpCfg, bool> func)
        {
            // Each call builds its own list; when no row passes, the list is empty rather than
            // null.
            List<GuildSkillLevelUpCfg> cfgList = new List<GuildSkillLevelUpCfg>();
            foreach (GuildSkillLevelUpCfg cfg in GuildSkillLevelUpCfgs.Values)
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
        public List<GuildSkillLevelUpCfg> GetAllConfig()
        {
            // Returns a new list of the stored row objects, in dictionary enumeration order.
            return GuildSkillLevelUpCfgs.Values.ToList();
        }
    }
