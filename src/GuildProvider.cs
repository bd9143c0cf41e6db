/*
 * Holds the guild layout table, keyed by row id, and offers lookups by id, by predicate and over
 * all rows. init gives the asset loader a callback that parses the JSON array and fills the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuildProvider : Singleton<GuildProvider>
    {
        // 行会布局相关配置表
        private Dictionary<int, GuildCfg> GuildCfgs = new Dictionary<int, GuildCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuildCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Assigning through the indexer lets a later duplicate id replace the earlier
                    // row.
                    GuildCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuildCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuildCfg GetConfById(int id)
        {
            // Returns null for ids that are not in the table.
            if (!GuildCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuildCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuildCfg GetConfByCondition(Func<GuildCfg, bool> func)
        {
            // With an empty table or no match, the loop falls through to null; otherwise it
            // returns the first accepted row in enumeration order.
            foreach (GuildCfg cfg in GuildCfgs.Values)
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
        public List<GuildCfg> GetConfListByCondition(Func<GuildCfg, bool> func)
        {
            List<GuildCfg> cfgList = new List<GuildCfg>();
            foreach (GuildCfg cfg in GuildCfgs.Values)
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
        public List<GuildCfg> GetAllConfig()
        {
            // Returns a new list on each call.
            return GuildCfgs.Values.ToList();
        }
    }
