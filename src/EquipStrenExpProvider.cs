/*
 * Keeps the equipment strengthening experience table in memory, keyed by row id, and answers
 * lookups against it. init hands a parse callback to the asset loader, and every query reads the
 * dictionary that callback fills, so queries find nothing until it has run.
 * GetAddLevelAndRemainExp walks consecutive level rows to turn a pool of experience into levels
 * gained plus leftover experience.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class EquipStrenExpProvider : Singleton<EquipStrenExpProvider>
    {
        // 装备强化经验相关配置表
        private Dictionary<int, EquipStrenExpCfg> EquipStrenExpCfgs = new Dictionary<int, EquipStrenExpCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<EquipStrenExpCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Indexer assignment, so a repeated id keeps the last row, and a second init
                    // overwrites matching ids without clearing the others.
                    EquipStrenExpCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("EquipStrenExpCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public EquipStrenExpCfg GetConfById(int id)
        {
            if (!EquipStrenExpCfgs.ContainsKey(id))
            {
                return null;
            }
            return EquipStrenExpCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public EquipStrenExpCfg GetConfByCondition(Func<EquipStrenExpCfg, bool> func)
        {
            foreach (EquipStrenExpCfg cfg in EquipStrenExpCfgs.Values)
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
        public List<EquipStrenExpCfg> GetConfListByCondition(Func<EquipStrenExpCfg, bool> func)
        {
            List<EquipStrenExpCfg> cfgList = new List<EquipStrenExpCfg>();
            foreach (EquipStrenExpCfg cfg in EquipStrenExpCfgs.Values)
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
        public List<EquipStrenExpCfg> GetAllConfig()
        {
            return EquipStrenExpCfgs.Values.ToList();
        }

        /// <summary>
        /// 获取可升级加几级
        /// </summary>
        /// <param name="currentLevel">当前等级</param>
        /// <param name="totalExp">经验</param>
        public Tuple<int, int> GetAddLevelAndRemainExp(int currentLevel, int totalExp)
        {
            // 等级及剩余经验
            int levelAdd = 0;
            // 限制最大等级
            int maxLevel = 500;
            // Row i's exp is charged for the step up from level i, and the walk is capped at level
            // 500. Example: at level 3 with 250 exp, where rows 3, 4 and 5 cost 100, 120 and 200,
            // it spends 100 and then 120, stops at 200 with 30 left, and returns (2, 30).
            for (int i = currentLevel; i <= maxLevel; i++)
            {
                EquipStrenExpCfg expCfg = GetConfById(i);
                // A missing row or a cost that can't be afforded ends the climb; a currentLevel
                // above 500 returns (0, totalExp) unchanged.
                if (expCfg == null || totalExp < expCfg.exp)
                {
                    break;
                }
                levelAdd++;
                totalExp -= expCfg.exp;
            }
            return new Tuple<int, int>(levelAdd, totalExp);
        }
    }
