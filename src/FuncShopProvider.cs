/*
 * Loads the function shop table into a dictionary keyed by row id and offers generic lookups over
 * it: by id, by predicate for the first match or all matches, and as a full list. The dictionary
 * is filled only through the callback that init hands to the asset loader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class FuncShopProvider : Singleton<FuncShopProvider>
    {
        // 功能商店相关配置表
        private Dictionary<int, FuncShopCfg> FuncShopCfgs = new Dictionary<int, FuncShopCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<FuncShopCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Indexer assignment means a repeated id keeps the last row instead of
                    // throwing.
                    FuncShopCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("FuncShopCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public FuncShopCfg GetConfById(int id)
        {
            // Unknown ids return null, so callers must check the result.
            if (!FuncShopCfgs.ContainsKey(id))
            {
                return null;
            }
            return FuncShopCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public FuncShopCfg GetConfByCondition(Func<FuncShopCfg, bool> func)
        {
            foreach (FuncShopCfg cfg in FuncShopCfgs.Values)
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
        public List<FuncShopCfg> GetConfListByCondition(Func<FuncShopCfg, bool> func)
        {
            List<FuncShopCfg> cfgList = new List<FuncShopCfg>();
            foreach (FuncShopCfg cfg in FuncShopCfgs.Values)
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
        public List<FuncShopCfg> GetAllConfig()
        {
            // ToList copies the values into a new list, but the row objects inside it are the same
            // ones the table holds.
            return FuncShopCfgs.Values.ToList();
        }
    }
