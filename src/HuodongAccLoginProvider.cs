/*
 * Keeps the cumulative login activity table in a dictionary keyed by row id and offers lookups by
 * id, by predicate and over every row. Rows arrive only through the callback that init registers
 * with the asset loader, so queries made before it runs see an empty table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HuodongAccLoginProvider : Singleton<HuodongAccLoginProvider>
    {
        // 累计登陆相关配置表
        private Dictionary<int, HuodongAccLoginCfg> HuodongAccLoginCfgs = new Dictionary<int, HuodongAccLoginCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<HuodongAccLoginCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Indexer assignment, so a repeated id replaces the earlier row rather than
                    // throwing.
                    HuodongAccLoginCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("HuodongAccLoginCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public HuodongAccLoginCfg GetConfById(int id)
        {
            // Absent ids return null.
            if (!HuodongAccLoginCfgs.ContainsKey(id))
            {
                return null;
            }
            return HuodongAccLoginCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public HuodongAccLoginCfg GetConfByCondition(Func<HuodongAccLoginCfg, bool> func)
        {
            // Returns the first row the predicate accepts in the dictionary's enumeration order,
            // which the code does not sort.
            foreach (HuodongAccLoginCfg cfg in HuodongAccLoginCfgs.Values)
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
        public List<HuodongAccLoginCfg> GetConfListByCondition(Func<HuodongAccLoginCfg, bool> func)
        {
            // The result is never null; an empty list means no row matched.
            List<HuodongAccLoginCfg> cfgList = new List<HuodongAccLoginCfg>();
            foreach (HuodongAccLoginCfg cfg in HuodongAccLoginCfgs.Values)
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
        public List<HuodongAccLoginCfg> GetAllConfig()
        {
            // Copies the values into a new list on each call.
            return HuodongAccLoginCfgs.Values.ToList();
        }
    }
