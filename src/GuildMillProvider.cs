/*
 * Loads the mill flavour table into an id-keyed dictionary and serves generic queries from it.
 * Data enters only through the parse callback that init registers with the asset loader, which
 * turns the JSON array into config rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuildMillProvider : Singleton<GuildMillProvider>
    {
        // 磨坊味道相关配置表
        private Dictionary<int, GuildMillCfg> GuildMillCfgs = new Dictionary<int, GuildMillCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuildMillCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Duplicate ids resolve to the row parsed last.
                    GuildMillCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuildMillCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuildMillCfg GetConfById(int id)
        {
            // The containment check makes an unknown id return null instead of raising a
            // KeyNotFoundException.
            if (!GuildMillCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuildMillCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuildMillCfg GetConfByCondition(Func<GuildMillCfg, bool> func)
        {
            foreach (GuildMillCfg cfg in GuildMillCfgs.Values)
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
        public List<GuildMillCfg> GetConfListByCondition(Func<GuildMillCfg, bool> func)
        {
            // Builds a fresh list on each call, so callers can change it without affecting the
            // table.
            List<GuildMillCfg> cfgList = new List<GuildMillCfg>();
            foreach (GuildMillCfg cfg in GuildMillCfgs.Values)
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
        public List<GuildMillCfg> GetAllConfig()
        {
            // The returned list is a copy of the value collection, but its elements are the stored
            // rows, so editing a row changes what later lookups return.
            return GuildMillCfgs.Values.ToList();
        }
    }
