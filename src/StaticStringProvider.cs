/*
 * Loads localized string records from their JSON asset and indexes each one twice, by numeric id
 * and by its string key. Text can then be fetched by key in one of two languages, chosen from a
 * saved player preference.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StaticStringProvider : Singleton<StaticStringProvider>
{
    public void init()
    {
        Action<string> action = new Action<string>((string jsonString) =>
        {
            StaticStringCfg[] configs = JsonMapper.ToObject<StaticStringCfg[]>(jsonString);
            foreach (StaticStringCfg config in configs)
            {
                StaticStringCfgs[config.id] = config;
                // A later record with the same key replaces the earlier one in this map only, so
                // for a repeated key the id map keeps both records while this map keeps the last.
                name2ConfMap[config.key] = config;
            }
        });
        AssetManager.instance.LoadTextAssetSync("StaticStringCfg.json", action);
    }

    public StaticStringCfg GetConfById(int id)
    {
        if (!StaticStringCfgs.ContainsKey(id))
            return null;
        return StaticStringCfgs[id];
    }

    public StaticStringCfg GetConfByCondition(Func<StaticStringCfg, bool> func)
    {
        foreach (StaticStringCfg config in StaticStringCfgs.Values)
        {
            if (func(config))
                return config;
        }
        return null;
    }

    public List<StaticStringCfg> GetConfListByCondition(Func<StaticStringCfg, bool> func)
    {
        List<StaticStringCfg> tempList = new List<StaticStringCfg>();
        foreach (StaticStringCfg config in StaticStringCfgs.Values)
        {
            if (func(config))
                tempList.Add(config);
        }
        return tempList;
    }

    public List<StaticStringCfg> GetAllConfig()
    {
        return StaticStringCfgs.Values.ToList();
    }

    public string GetValueByKey(string key)
    {
        if (name2ConfMap.ContainsKey(key))
        {
            StaticStringCfg st = name2ConfMap[key];
            // Only the exact value "TC" selects lang_tc; any other setting, or none saved, falls
            // through to lang_cn. The preference is read on every call, so a language change
            // applies at once.
            if (PlayerPrefs.GetString("lang_setting").Equals("TC"))
            {
                return st.lang_tc;
            }
            else
            {
                return st.lang_cn;
            }
        }
        else
        {
            // A missing key returns this fixed text, so callers never get null; a null key makes
            // ContainsKey throw.
            return "un know";
        }
    }

    private Dictionary<int, StaticStringCfg> StaticStringCfgs = new Dictionary<int, StaticStringCfg>();
    private Dictionary<string, StaticStringCfg> name2ConfMap = new Dictionary<string, StaticStringCfg>();
}
