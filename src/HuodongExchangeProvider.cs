/*
 * Holds the exchange activity table, keyed by row id, and answers lookups by id, by predicate for
 * one or many rows, and for the full set. The dictionary is filled only by the JSON-parsing
 * callback that init passes to the asset loader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HuodongExchangeProvider : Singleton<HuodongExchangeProvider>
    {
        // 兑换相关配置表
        private Dictionary<int, HuodongExchangeCfg> HuodongExchangeCfgs = new Dictionary<int, HuodongExchangeCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<HuodongExchangeCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // The last row seen for an id wins, and a repeated init overwrites matching
                    // ids while keeping the others.
                    HuodongExchangeCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("HuodongExchangeCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public HuodongExchangeCfg GetConfById(int id)
        {
            // Unknown ids return null.
            if (!HuodongExchangeCfgs.ContainsKey(id))
            {
                return null;
            }
            return HuodongExchangeCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public HuodongExchangeCfg GetConfByCondition(Func<HuodongExchangeCfg, bool> func)
        {
            // Returns at the first match; with no match or an empty table it reaches null.
            foreach (HuodongExchangeCfg cfg in HuodongExchangeCfgs.Values)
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
        public List<HuodongExchangeCfg> GetConfListByCondition(Func<HuodongExchangeCfg, bool> func)
        {
            List<HuodongExchangeCfg> cfgList = new List<HuodongExchangeCfg>();
            foreach (HuodongExchangeCfg cfg in HuodongExchangeCfgs.Values)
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
        public List<HuodongExchangeCfg> GetAllConfig()
        {
            // Each call copies the values into a new list, so callers may sort or trim it freely.
            return HuodongExchangeCfgs.Values.ToList();
        }
    }
