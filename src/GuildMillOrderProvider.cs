/*
 * Keeps the mill order table in a dictionary keyed by row id and answers queries by id, by
 * predicate, or for every row. The table holds data only after the callback that init gives the
 * asset loader has parsed the JSON array into it; before then every query finds nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuildMillOrderProvider : Singleton<GuildMillOrderProvider>
    {
        // 磨坊订单相关配置表
        private Dictionary<int, GuildMillOrderCfg> GuildMillOrderCfgs = new Dictionary<int, GuildMillOrderCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuildMillOrderCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // The last row with a given id wins, and calling init again overwrites
                    // matching ids while keeping the rest.
                    GuildMillOrderCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuildMillOrderCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuildMillOrderCfg GetConfById(int id)
        {
            if (!GuildMillOrderCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuildMillOrderCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuildMillOrderCfg GetConfByCondition(Func<GuildMillOrderCfg, bool> func)
        {
            // Stops at the first row the predicate accepts, in dictionary enumeration order, and
            // returns null when no row is accepted.
            foreach (GuildMillOrderCfg cfg in GuildMillOrderCfgs.Values)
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
        public List<GuildMillOrderCfg> GetConfListByCondition(Func<GuildMillOrderCfg, bool> func)
        {
            // Each call builds a new list, empty when no row matches.
            List<GuildMillOrderCfg> cfgList = new List<GuildMillOrderCfg>();
            foreach (GuildMillOrderCfg cfg in GuildMillOrderCfgs.Values)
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
        public List<GuildMillOrderCfg> GetAllConfig()
        {
            return GuildMillOrderCfgs.Values.ToList();
        }
    }
