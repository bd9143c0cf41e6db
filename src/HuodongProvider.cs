/*
 * Loads the activity detail table into a dictionary keyed by row id and offers lookups over it by
 * id, by predicate and as a full list. init gives the asset loader a callback that parses the JSON
 * array and fills the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HuodongProvider : Singleton<HuodongProvider>
    {
        // 活动详细表相关配置表
        private Dictionary<int, HuodongCfg> HuodongCfgs = new Dictionary<int, HuodongCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<HuodongCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Duplicate ids keep the last row parsed.
                    HuodongCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("HuodongCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public HuodongCfg GetConfById(int id)
        {
            // Returns null for ids missing from the table.
            if (!HuodongCfgs.ContainsKey(id))
            {
                return null;
            }
            return HuodongCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public HuodongCfg GetConfByCondition(Func<HuodongCfg, bool> func)
        {
            // Returns the first match in enumeration order, or null.
            foreach (HuodongCfg cfg in HuodongCfgs.Values)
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
        public List<HuodongCfg> GetConfListByCondition(Func<HuodongCfg, bool> func)
        {
            // Builds a fresh list on each call, empty when nothing matches.
            List<HuodongCfg> cfgList = new List<HuodongCfg>();
            foreach (HuodongCfg cfg in HuodongCfgs.Values)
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
        public List<HuodongCfg> GetAllConfig()
        {
            // Copies the current values into a new list.
            return HuodongCfgs.Values.ToList();
        }
    }
