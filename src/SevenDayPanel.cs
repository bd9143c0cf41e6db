/*
 * Shows a seven-day event panel with one tab per day and four sub tabs per day. OnShow reads the
 * player's day from seven-day item 1, locks the days not yet reached and opens the current day.
 * OnDayTabClick loads that day's ServerDayCfg and relabels the sub tabs, and OnSubTabClick
 * rebuilds the list. Sub tabs 0 to 2 list goal entries from cfg.items, grouped as claimable,
 * unfinished and claimed; sub tab 3 lists half-price purchases. currentIndex and subIndex hold the
 * view on screen so the buy and gain events can redraw it.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class SevenDayPanel : PanelBase
{
    /// <summary>
    /// Day tabs btn1 to btn7; index i stands for day i+1.
    /// </summary>
    private GameObject[] btns = new GameObject[7];
    /// <summary>
    /// Four sub tabs. The first three take their labels from the day's config, and the fourth opens
    /// the half-price list.
    /// </summary>
    private GameObject[] subBtns = new GameObject[4];
    /// <summary>
    /// Process value of seven-day item 1, used as the number of days reached.
    /// </summary>
    private int day;
    /// <summary>
    /// Zero-based day of the tab on screen. Config ids and hot-tip parameters use currentIndex + 1.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Sub tab on screen. It is kept when switching days, so a new day opens on the same sub tab.
    /// </summary>
    private int subIndex;
    private GameObject content;
    /// <summary>
    /// Template row under the list content, copied for each entry.
    /// </summary>
    private GameObject prefab;

    public override void OnStart()
    {
        for (int i = 0; i < 7; i++)
        {
            btns[i] = CommonGameObject.GetChild(rootObj, "bg/dayBtns/btn" + (i + 1));
            AddButtonClick(btns[i], OnDayTabClick, i);
        }
        for (int i = 0; i < 4; i++)
        {
            subBtns[i] = CommonGameObject.GetChild(rootObj, "bg/subBtns/btn" + (i + 1));
            AddButtonClick(subBtns[i], OnSubTabClick, i);
        }
        content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        for (int i = 0; i < 7; i++)
        {
            ClientEvent evt0 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
            evt0.AddParameter(this);
            evt0.AddParameter(btns[i]);
            // Each day button registers hot tips with the key ACTIVITY_SEVEN_DAY plus its day
            // number, two zero floats, and a separate array holding the day number.
            evt0.AddParameter(new object[] { "ACTIVITY_SEVEN_DAY" + (i+1), 0f, 0f });

            evt0.AddParameter(new object[] { (i+1) });

        }
        PBSevenDayItem pbSeven = Singleton<PlayerManager>.Instance.GetSevenItemById(1);
        day = pbSeven.Process;
        // Beyond 7 the method returns early: no tab is drawn and the buy and gain events are not
        // subscribed.
        if(day > 7)
        {
            CommonDebugLog.Log( " gt 7 so  the huodong will disappear ");
            return;
        }
        // Days after the reached one are disabled. With day 3, the buttons at indices 3 to 6 (days
        // 4 to 7) cannot be pressed.
        for (int i = day; i < 7; i++)
        {
            btns[i].GetComponent<Button>().interactable = false;
        }
        // Opens the reached day; day 3 opens index 2.
        OnDayTabClick(null, day - 1);
        RegisterEvent(GameEventID.GESevenBuy, OnSevenBuy);
        RegisterEvent(GameEventID.GESevenGain, OnSevenGain);
    }

    private void OnSevenGain(ClientEvent e)
    {
        // Redraws the current sub tab of the current day after a reward gain event.
        OnSubTabClick(null, subIndex);
    }

    private void OnSevenBuy(ClientEvent e)
    {
        // Redraws the current sub tab of the current day after a purchase event.
        OnSubTabClick(null, subIndex);
    }

    void OnDayTabClick(GameObject go, int index)
    {
        // Sub-tab hot tips are unregistered first and registered again at the end with the new day
        // number, so they follow the selected day.
        for (int i = 0; i < subBtns.Length; i++)
        {
            ClientEvent evt00 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
            evt00.AddParameter(this);
            evt00.AddParameter(subBtns[i]);
        }
        currentIndex = index;
        GameUtil.SetTabStatus(btns, index);
        ServerDayCfg cfg = Singleton<ServerDayProvider>.Instance.GetConfById(index + 1);
        for (int i = 0; i < 3; i++)
        {
            // Only the first three sub tabs are relabelled, from cfg.name[0] to cfg.name[2].
            CommonGameObject.GetChildComponent<Text>(subBtns[i].gameObject, "Text").text = cfg.name[i];
        }
        // Rebuilds the list for the sub tab already selected, after currentIndex has been updated.
        OnSubTabClick(null, subIndex);
        for (int i = 0; i < subBtns.Length; i++)
        {
            ClientEvent evt0 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
            evt0.AddParameter(this);
            evt0.AddParameter(subBtns[i]);
            //参数
            evt0.AddParameter(new object[] { "ACTIVITY_SEVEN_TAB" + (i+1), 0f, 0f });
            evt0.AddParameter(new object[] { currentIndex + 1 });

        }

    }

    void OnSubTabClick(GameObject go, int index)
    {
        Text dsec;
        Text rewardTxt;
        Text process;
        Button btnFunc;
       
        subIndex = index;
        GameUtil.SetTabStatus(subBtns, index);
        // All previous rows under the items pool key are removed before the new list is built.
        destoryAllPerfabItems("items");
        // Sub tab 3 builds one buy row per half_price entry of the current day.
        if (index == 3)
        {
            ServerDayCfg conf = Singleton<ServerDayProvider>.Instance.GetConfById(currentIndex + 1);
            for(var i = 0; i < conf.half_price.Count; i++)
            {
                GameObject item = getListItemPerfab("items", prefab);
                GameUtil.InitPrefabItem(content, item, (o) =>
                {
                    TripleConf triple = conf.half_price[i];
                    dsec = CommonGameObject.GetChildComponent<Text>(o, "dsec");
                    rewardTxt = CommonGameObject.GetChildComponent<Text>(o, "reward");
                    process = CommonGameObject.GetChildComponent<Text>(o, "process");
                    btnFunc = CommonGameObject.GetChildComponent<Button>(o, "btnFunc");
                    // a and b of the triple build the description; c goes into the process label
                    // through GetItemDesc with 102.
                    dsec.text = GameUtil.GetItemDesc(triple.a, triple.b);
                    CommonDebugLog.Log(string.Format("processs text is {0}", process));
                    process.text = GameUtil.GetItemDesc(102, triple.c);
                    rewardTxt.text = "";
                    // A purchase is looked up by the zero-based day and the entry index, and the
                    // same pair is sent with the SevenBuy request.
                    if (Singleton<PlayerManager>.Instance.IsSevenBuy(currentIndex, i))
                    {
                        GameUtil.SetButtonText(btnFunc, "已购买");
                        btnFunc.interactable = false;
                    }
                    else
                    {
                        GameUtil.SetButtonText(btnFunc, "购买");
                        btnFunc.interactable = true;
                        // Entry index copied for the click handler, which runs later.
                        int halfIndex = i;
                        AddButtonClick(btnFunc, (GameObject btn) => {
                            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.SevenBuy, PBUtil.Pair(currentIndex,halfIndex));
                        });
                    }
                   
                });
            }
        }
        else
        {
            ServerDayCfg cfg = Singleton<ServerDayProvider>.Instance.GetConfById(currentIndex + 1);
            if (cfg == null)
            {
                return;
            }
            // Each pair stores the target index and its config, because one config can hold
            // several targets.
            List<Tuple<int, SevenDayItemCfg>> noComplete = new List<Tuple<int, SevenDayItemCfg>>();
            List<Tuple<int, SevenDayItemCfg>> canReward = new List<Tuple<int, SevenDayItemCfg>>();
            List<Tuple<int, SevenDayItemCfg>> haveReward = new List<Tuple<int, SevenDayItemCfg>>();
            // Ids come from cfg.items at the sub tab index, and every target of each found config
            // becomes an entry. Below the player's Process is unfinished, a target index in
            // GainList is claimed, and the rest are claimable. For example, targets 1, 3 and 5
            // with Process 3 and GainList holding 0 give claimed, claimable and unfinished.
            foreach (var id in cfg.items[subIndex])
            {
                SevenDayItemCfg items = Singleton<SevenDayItemProvider>.Instance.GetConfById(id);
                if (items != null)
                {
                    for (int i = 0; i < items.target.Count; ++i)
                    {
                        int target = items.target[i];
                        PBSevenDayItem pbitem = Singleton<PlayerManager>.Instance.GetSevenItemById(items.id);
                        if (pbitem.Process < target)
                        {
                            noComplete.Add(new Tuple<int, SevenDayItemCfg>(i, items));
                        }
                        else if (pbitem.GainList.Contains(i))
                        {
                            haveReward.Add(new Tuple<int, SevenDayItemCfg>(i, items));
                        }
                        else
                        {
                            canReward.Add(new Tuple<int, SevenDayItemCfg>(i, items));
                        }
                    }
                }
            }
            // Claimable rows are added first, then unfinished, then claimed, so rewards waiting to
            // be taken sit at the top.
            for (int i = 0; i < canReward.Count; ++i)
            {
                GameObject item = getListItemPerfab("items", prefab);
                GameUtil.InitPrefabItem(content, item, (o) =>
                {
                    InitGameItem(o, canReward[i].Item2, canReward[i].Item1);
                });
            }
            for (int i = 0; i < noComplete.Count; ++i)
            {
                GameObject item = getListItemPerfab("items", prefab);
                GameUtil.InitPrefabItem(content, item, (o) =>
                {
                    InitGameItem(o, noComplete[i].Item2, noComplete[i].Item1);
                });
            }
            for (int i = 0; i < haveReward.Count; ++i)
            {
                GameObject item = getListItemPerfab("items", prefab);
                GameUtil.InitPrefabItem(content, item, (o) =>
                {
                    InitGameItem(o, haveReward[i].Item2, haveReward[i].Item1);
                });
            }
        }
    }

    void InitGameItem(GameObject go, SevenDayItemCfg conf, int index)
    {
        Text dsec = CommonGameObject.GetChildComponent<Text>(go, "dsec");
        Text reward = CommonGameObject.GetChildComponent<Text>(go, "reward");
        Text process = CommonGameObject.GetChildComponent<Text>(go, "process");
        GameObject btnFunc = CommonGameObject.GetChild(go, "btnFunc");
        GameObject redpoint = CommonGameObject.GetChild(btnFunc, "Image");
        // index selects both the target and the reward list of the config.
        int target = conf.target[index];
        List<PairConf> rewards = conf.reward[index];
        reward.text = GameUtil.GetItemDescByPair(rewards);
        dsec.text = GetDescByConditionAndTarget(conf.type, target);
        PBSevenDayItem pbitem = Singleton<PlayerManager>.Instance.GetSevenItemById(conf.id);
        // Set to interactable first; only the unfinished-without-trace and claimed branches turn
        // it off.
        btnFunc.GetComponent<Button>().interactable = true;
        // Unfinished shows Process/target, for example 2/5, and offers a jump when traceId is
        // positive. Claimed clears the process text. Otherwise the red point shows and the button
        // claims.
        if (pbitem.Process < target)
        {
            if (conf.traceId > 0)
            {
                redpoint.SetActive(false);
                GameUtil.SetButtonText(btnFunc, "前往");
                AddButtonClick(btnFunc, (o) =>
                {
                    GameUtil.FuncTrace(conf.traceId);
                });
            }
            else
            {
                redpoint.SetActive(false);
                GameUtil.SetButtonText(btnFunc, "未完成");
                btnFunc.GetComponent<Button>().interactable = false;
            }
            process.text = string.Format("{0}/{1}", pbitem.Process, target);
        }
        else if (pbitem.GainList.Contains(index))
        {
            GameUtil.SetButtonText(btnFunc, "已领");
            redpoint.SetActive(false);
            btnFunc.GetComponent<Button>().interactable = false;
            process.text = "";
        }
        else
        {
            redpoint.SetActive(true);
            GameUtil.SetButtonText(btnFunc, "领取");
            process.text = "已完成";
            AddButtonClick(btnFunc, (o) =>
            {
                // The claim sends the config id and the target index as a pair.
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.SevenGainReward, PBUtil.Pair(conf.id,index));
            });
        }
    }

    string GetDescByConditionAndTarget(SevenCondition condition, int target)
    {
        // Each condition has its own wording with the target inserted. LEVEL instead shows the
        // desc of the level config whose id is the target.
        switch (condition)
        {
            case SevenCondition.DAY_LOGIN:
                return string.Format("第 {0} 日登录好礼", target);
            case SevenCondition.LEVEL:
                return "阅历达到 " + Singleton<LevelProvider>.Instance.GetConfById(target).desc;
            case SevenCondition.WG_LV_UP:
                return string.Format("{0} 个武学提升到20级", target);
            case SevenCondition.WG_LV_UP_40:
                return string.Format("{0} 个武学提升到40级", target);
            case SevenCondition.WG_LV_UP_60:
                return string.Format("{0} 个武学提升到60级", target);
            case SevenCondition.WG_LV_UP_80:
                return string.Format("{0} 个武学提升到80级", target);
            case SevenCondition.BOSS_TIMES:
                return string.Format("挑战蛮荒入侵 {0} 次", target);
            case SevenCondition.ARENA_PK_WIN:
                return string.Format("江湖录挑战胜利 {0} 次", target);
            case SevenCondition.HUSONG_TIMES:
                return string.Format("押镖完成护送 {0} 次", target);
            case SevenCondition.MAIN_FASTER:
                return string.Format("江湖中进行快速战斗 {0} 次", target);
            case SevenCondition.MAIN_CHAPTER:
                return string.Format("主线通关 {0} 章", target);
            case SevenCondition.ARENA_PK_TIMES:
                return string.Format("江湖录挑战 {0} 次", target);
            case SevenCondition.MENPAI_PK_RANK:
                return string.Format("门派排名前 {0} 名", target);
            case SevenCondition.MENPAI_PK_TIMES:
                return string.Format("门派比武 {0} 次", target);
            case SevenCondition.TOWER_LAYER:
                return string.Format("巅峰通关 {0} 层", target);
            case SevenCondition.GUILD_BUY_TIMES:
                return string.Format("帮会商店购买 {0} 次", target);
            case SevenCondition.MENPAI_BUY_TIMES:
                return string.Format("门派商店购买 {0} 次", target);
            case SevenCondition.DAILY_DUNGEON_TIMES:
                return string.Format("每日副本挑战 {0} 次", target);
            case SevenCondition.DAILY_MISSION_TIMES:
                return string.Format("每日任务完成 {0} 次", target);
            case SevenCondition.EQUIP_UP_30:
                return string.Format("拥有 {0} 个30级以上装备", target);
            case SevenCondition.EQUIP_UP_60:
                return string.Format("拥有 {0} 个60级以上装备", target);
            case SevenCondition.EQUIP_UP_90:
                return string.Format("拥有 {0} 个90级以上装备", target);
            case SevenCondition.MASTER_XIULIAN:
                return string.Format("门派精通修炼 {0} 次", target);

        }
        // Conditions without a case get an empty description.
        return "";
    }
}
