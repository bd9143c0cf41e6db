/*
 * Holds the tutorial guide table keyed by id. Besides the generic lookups, it builds a guide group
 * by following each row's next_id link. init fills the dictionary through the asset loader's
 * callback, which must run before LoadGuidesById can find any step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuideProvider : Singleton<GuideProvider>
    {
        // 新手引导相关配置表
        private Dictionary<int, GuideCfg> GuideCfgs = new Dictionary<int, GuideCfg>();

        public void init()
        {
            Action<string> action = jsonString =>{
                var dataList = LitJson.JsonMapper.ToObject<GuideCfg[]>(jsonString);
                foreach (var data in dataList)
                {
                    // A repeated id overwrites the earlier row.
                    GuideCfgs[data.id] = data;
                }
            };
            AssetManager.instance.LoadTextAssetSync("GuideCfg.json", action);
        }


        /// <summary>
        /// 通过id获取配置
        /// </summary>
        public GuideCfg GetConfById(int id)
        {
            // Missing ids return null instead of throwing.
            if (!GuideCfgs.ContainsKey(id))
            {
                return null;
            }
            return GuideCfgs[id];
        }

        /// <summary>
        /// 通过条件获取指定配置
        /// </summary>
        public GuideCfg GetConfByCondition(Func<GuideCfg, bool> func)
        {
            foreach (GuideCfg cfg in GuideCfgs.Values)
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
        public List<GuideCfg> GetConfListByCondition(Func<GuideCfg, bool> func)
        {
            // Builds a new list on each call, empty if no row matches.
            List<GuideCfg> cfgList = new List<GuideCfg>();
            foreach (GuideCfg cfg in GuideCfgs.Values)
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
        public List<GuideCfg> GetAllConfig()
        {
            return GuideCfgs.Values.ToList();
        }

    /// <summary>
    /// 加载并返回引导组
    /// </summary>
    /// <param name="id">表头ID</param>
    public List<GuideCfg> LoadGuidesById(int id)
    {
        List<GuideCfg> enableGuides = new List<GuideCfg>();

        int nextId = id;
        // Each step is looked up by id, so the chain's order in the table does not matter.
        GuideCfg guide;
        // The walk stops at a next_id of 0, at an id that has no row, or at a step already
        // collected, which ends a cycle. Example: if 101 links to 102 and 102 links back to 101,
        // the result is [101, 102]; a starting id of 0 gives an empty list.
        while (nextId != 0 && GuideCfgs.TryGetValue(nextId, out guide) && !enableGuides.Contains(guide))
        {
            enableGuides.Add(guide);
            nextId = guide.next_id;
        }
        return enableGuides;
    }
}
