/*
 * Keeps the gift pack activity table in memory, keyed by row id, and provides generic queries by
 * id, by predicate and over all rows. Its only data source is the callback that init registers
 * with the asset loader, which parses a JSON array of rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HuodongGiftProvider : Singleton<HuodongGiftProvider>
    {
        // 礼包相关配置表
        private Dictionary<int, HuodongGiftCfg> HuodongGiftCfgs = new Dictionary<int, HuodongGiftCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<HuodongGiftCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // A repeated id overwrites the earlier row.
                    HuodongGiftCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("HuodongGiftCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public HuodongGiftCfg GetConfById(int id)
        {
            // Returns null rather than throwing when the id has no row.
            if (!HuodongGiftCfgs.ContainsKey(id))
            {
                return null;
            }
            return HuodongGiftCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public HuodongGiftCfg GetConfByCondition(Func<HuodongGiftCfg, bool> func)
        {
            foreach (HuodongGiftCfg cfg in HuodongGiftCfgs.Values)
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
        public List<HuodongGiftCfg> GetConfListByCondition(Func<HuodongGiftCfg, bool> func)
        {
            // Builds a new list on each call; an empty list means no row matched.
            List<HuodongGiftCfg> cfgList = new List<HuodongGiftCfg>();
            foreach (HuodongGiftCfg cfg in HuodongGiftCfgs.Values)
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
        public List<HuodongGiftCfg> GetAllConfig()
        {
            // The list is new, but its elements are the stored rows, so changes to a row are seen
            // by later lookups.
            return HuodongGiftCfgs.Values.ToList();
        }
    }
