/*
 * Tracks which titles the character owns, their levels and the equipped title, and turns title
 * config into attribute text and totals. Login and progress messages add or replace titleMap
 * entries by id, and TitleProvider supplies the config each lookup needs.
 */
using Protobuf;
using System.Collections.Generic;

public class TitleManager : Singleton<TitleManager>
{
    private int currentTitle = 0;
    private Dictionary<int, PBTitleItem> titleMap = new Dictionary<int, PBTitleItem>();

    public int CurrentTitle
    {
        get
        {
            return currentTitle;
        }

        set
        {
            currentTitle = value;
        }
    }

    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        foreach(PBTitleItem item in pb.Titles)
        {
            titleMap[item.Id] = item;
        }
        currentTitle = pb.CurrentTitle;
    }

    public string GetCurrentTitleName()
    {
        TitleCfg cfg = Singleton<TitleProvider>.Instance.GetConfById(currentTitle);
        if (cfg == null)
        {
            // Fixed placeholder name used when currentTitle has no config.
            return "暂无称号";
        }
        else
        {
            return cfg.name;
        }
    }

    public string GetCurrentTitleAttr()
    {
        TitleCfg cfg = Singleton<TitleProvider>.Instance.GetConfById(currentTitle);
        if (cfg == null)
        {
            return "";
        }
        else
        {
            // A title at level L uses attrs[L - 1], e.g. level 2 reads attrs[1]; level 0 or below
            // yields empty text.
            PBTitleItem item = titleMap[cfg.id];
            if (item.Level < 1)
            {
                return "";
            }
            else
            {
                return GameUtil.getAttrDescByList(cfg.attrs[item.Level - 1]);
            }
        }
    }

    public void OnTitleEquip(PBInt pb)
    {
        currentTitle = pb.Value;
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GeTitleEquip);
    }

    public void OnTitleProcessChange(PBTitleList pb)
    {
        // Adds or replaces entries by id without raising an event.
        foreach (PBTitleItem item in pb.List)
        {
            titleMap[item.Id] = item;
        }
    }

    public PBTitleItem GetDataById(int id)
    {
        if (titleMap.ContainsKey(id))
        {
            return titleMap[id];
        }
        return null;
    }

    public Dictionary<BattleAttribute, int> GetTitleAttrInfo()
    {
        Dictionary<BattleAttribute, int> result = new Dictionary<BattleAttribute, int>();
        // Sums attributes over every owned title with level above 0 and config type 2, equipped or
        // not; two such titles each giving 10 on one attribute key give 20.
        foreach(var kv in titleMap)
        {
            if(kv.Value.Level > 0)
            {
                TitleCfg cfg = Singleton<TitleProvider>.Instance.GetConfById(kv.Key);
                if(cfg.type == 2)
                {
                    foreach(AttributeKV att in cfg.attrs[kv.Value.Level - 1])
                    {
                        if (result.ContainsKey(att.key) == false)
                        {
                            result[att.key] = 0;
                        }
                        result[att.key] += att.value;
                    }
                }
            }
        }
        return result;
    }

}
