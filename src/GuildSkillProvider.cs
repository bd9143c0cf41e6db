/*
 * Holds the guild skill table keyed by id and provides generic lookups over it. init passes the
 * asset loader a callback that parses the JSON array and stores each row under its id, and every
 * query reads only that dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuildSkillProvider : Singleton<GuildSkillProvider>
    {
        // 行会技能相关配置表
        private Dictionary<int, GuildSkillCfg> GuildSkillCfgs = new Dictionary<int, GuildSkillCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuildSkillCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Duplicate ids keep the last row parsed.
                    GuildSkillCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuildSkillCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuildSkillCfg GetConfById(int id)
        {
            // Missing ids return null instead of throwing.
            if (!GuildSkillCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuildSkillCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuildSkillCfg GetConfByCondition(Func<GuildSkillCfg, bool> func)
        {
            // Returns the first row the predicate accepts, in enumeration order, or null; an empty
            // table always gives null.
            foreach (GuildSkillCfg cfg in GuildSkillCfgs.Values)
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
        public List<GuildSkillCfg> GetConfListByCondition(Func<GuildSkillCfg, bool> func)
        {
            // Builds a new list on each call, empty when nothing matches.
            List<GuildSkillCfg> cfgList = new List<GuildSkillCfg>();
            foreach (GuildSkillCfg cfg in GuildSkillCfgs.Values)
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
        public List<GuildSkillCfg> GetAllConfig()
        {
            // Returns a snapshot list whose elements are the shared row objects.
            return GuildSkillCfgs.Values.ToList();
        }
    }
