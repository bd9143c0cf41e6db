/*
 * Loads the summon chest activity table into an id-keyed dictionary and serves generic queries
 * from it. The callback from init is invoked by the asset loader with the JSON text; it parses
 * that text as an array of rows and stores each row under its id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HuodongCallProvider : Singleton<HuodongCallProvider>
    {
        // 召唤宝箱相关配置表
        private Dictionary<int, HuodongCallCfg> HuodongCallCfgs = new Dictionary<int, HuodongCallCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<HuodongCallCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // If two rows share an id, the later one is kept.
                    HuodongCallCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("HuodongCallCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public HuodongCallCfg GetConfById(int id)
        {
            // Returns null for an unknown id, so callers must check.
            if (!HuodongCallCfgs.ContainsKey(id))
            {
                return null;
            }
            return HuodongCallCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public HuodongCallCfg GetConfByCondition(Func<HuodongCallCfg, bool> func)
        {
            // Evaluates the predicate row by row and returns on the first true, or null if none is
            // true.
            foreach (HuodongCallCfg cfg in HuodongCallCfgs.Values)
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
        public List<HuodongCallCfg> GetConfListByCondition(Func<HuodongCallCfg, bool> func)
        {
            // Builds a fresh list on each call, which may be empty but is never null.
            List<HuodongCallCfg> cfgList = new List<HuodongCallCfg>();
            foreach (HuodongCallCfg cfg in HuodongCallCfgs.Values)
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
        public List<HuodongCallCfg> GetAllConfig()
        {
            // Returns a new list holding the same row objects as the table.
            return HuodongCallCfgs.Values.ToList();
        }
    }
