/*
 * Loads tower layer records keyed by id and builds two derived lists: a five-layer window around a
 * given layer for display, and the layers whose first defend reward key is positive. Both expect
 * layer ids to run without gaps from 1 to the record count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class TowerLayerProvider : Singleton<TowerLayerProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            TowerLayerCfg[] configs = JsonMapper.ToObject<TowerLayerCfg[]>(jsonString);
            foreach (TowerLayerCfg config in configs)
            {
                TowerLayerCfgs[config.id] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("TowerLayerCfg.json", action);
    }

    public TowerLayerCfg GetConfById(int id)
    {
        if (!TowerLayerCfgs.ContainsKey(id))
            return null;
        return TowerLayerCfgs[id];
    }

    public TowerLayerCfg GetConfByCondition(Func<TowerLayerCfg, bool> func)
    {
        foreach (TowerLayerCfg config in TowerLayerCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<TowerLayerCfg> GetConfListByCondition(Func<TowerLayerCfg, bool> func)
    {
        List<TowerLayerCfg> tempList = new List<TowerLayerCfg>();
        foreach (TowerLayerCfg config in TowerLayerCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<TowerLayerCfg> GetAllConfig()
    {
        return TowerLayerCfgs.Values.ToList();
    }

    public List<TowerLayerCfg> GetShowConfsByLevel(int layer)
    {
        // Centres a five-id window on layer and shifts it at either edge. With 30 layers, layer 1
        // gives 1..5, layer 10 gives 8..12 and layer 29 gives 26..30. Ids that are not loaded, as
        // when fewer than five layers exist, add null entries to the list.
        int start = layer - 2;
        int end = layer + 2;
        if (start <= 0)
        {
            start = 1;
            end = start + 4;
        }
        else if(end >= TowerLayerCfgs.Count)
        {
            end = TowerLayerCfgs.Count;
            start = end - 4;
        }
        List<TowerLayerCfg> tempList = new List<TowerLayerCfg>();
        for(int i = start; i <= end; i++)
        {
            tempList.Add(GetConfById(i));
        }
        return tempList;
    }

    public List<TowerLayerCfg> GetLeaderConfs()
    {
        List<TowerLayerCfg> tempList = new List<TowerLayerCfg>();
        // Walks ids 1 to Count; a missing id or an empty defend_reward list makes the check throw
        // instead of skipping that layer.
        for (int i = 0; i < GetAllConfig().Count; i++)
        {
            if (GetConfById(i + 1).defend_reward[0].key > 0)
            {
                tempList.Add(GetConfById(i + 1));
            }
        }
        return tempList;
    }

    private Dictionary<int, TowerLayerCfg> TowerLayerCfgs = new Dictionary<int, TowerLayerCfg>();
}
