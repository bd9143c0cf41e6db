/*
 * Decides whether a game feature is unlocked by comparing its row in the unlock table with the
 * player's current state from PlayerManager and VipManager. init fills the id-keyed dictionary
 * through the asset loader's callback. GetFunIsOpenByFunId then reads one row, checks its
 * thresholds in a fixed order and can show the row's tip text on the first check that fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Holds the feature unlock table. Each row may require a player level, a menpai level, a VIP level
/// and a main id.
/// </summary>
public class FunOpenProvider : Singleton<FunOpenProvider>
    {
        // 功能开启相关配置表
        private Dictionary<int, FunOpenCfg> FunOpenCfgs = new Dictionary<int, FunOpenCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<FunOpenCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // Duplicate ids keep the last row parsed.
                    FunOpenCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("FunOpenCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public FunOpenCfg GetConfById(int id)
        {
            if (!FunOpenCfgs.ContainsKey(id))
            {
                return null;
            }
            return FunOpenCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public FunOpenCfg GetConfByCondition(Func<FunOpenCfg, bool> func)
        {
            // Returns the first match in the dictionary's enumeration order, or null if nothing
            // matches or the table is empty.
            foreach (FunOpenCfg cfg in FunOpenCfgs.Values)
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
        public List<FunOpenCfg> GetConfListByCondition(Func<FunOpenCfg, bool> func)
        {
            List<FunOpenCfg> cfgList = new List<FunOpenCfg>();
            foreach (FunOpenCfg cfg in FunOpenCfgs.Values)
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
        public List<FunOpenCfg> GetAllConfig()
        {
            return FunOpenCfgs.Values.ToList();
        }

        /// <summary>
        /// 根据功能ID判断是否开启
        /// </summary>
        public bool GetFunIsOpenByFunId (int funId, bool isShowMessage = false)
        {
            FunOpenCfg funOpenCfg = GetConfById(funId);
            // An id that has no row is logged and treated as open, so a feature without a row is
            // never blocked.
            if (funOpenCfg == null)
            {
                CommonDebugLog.Log (string.Format ("fun cfg is null funId = {0}", funId));
                return true;
            }

            // Each threshold applies only when it is greater than zero. The checks run in this
            // order: level, menpai level, VIP level, then main id against dungeon_layer. The first
            // failure returns, so at most one tip is shown. Example: a row with level 20 and
            // vip_level 3, and a player at level 25 with VIP 1: the level check passes, the VIP
            // check fails, and false is returned.
            if (funOpenCfg.level > 0 && PlayerManager.Instance.GetLevel () < funOpenCfg.level)
            {
                if (isShowMessage)
                {
                    GameUtil.ShowUIMessage (funOpenCfg.tip_info);
                }
                return false;
            }
            if (funOpenCfg.menpai_level > 0 && PlayerManager.Instance.GetMenpaiLevel () < funOpenCfg.menpai_level)
            {
                if (isShowMessage)
                {
                    GameUtil.ShowUIMessage (funOpenCfg.tip_info);
                }
                return false;
            }
            if (funOpenCfg.vip_level > 0 && VipManager.Instance.VipInfo.VipLevel < funOpenCfg.vip_level)
            {
                if (isShowMessage)
                {
                    GameUtil.ShowUIMessage (funOpenCfg.tip_info);
                }
                return false;
            }
            // dungeon_layer is compared against the player's main id.
            if (funOpenCfg.dungeon_layer > 0 && PlayerManager.Instance.GetMainId () < funOpenCfg.dungeon_layer)
            {
                if (isShowMessage)
                {
                    GameUtil.ShowUIMessage (funOpenCfg.tip_info);
                }
                return false;
            }

            return true;
        }
    }
