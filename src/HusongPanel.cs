/*
 * Drives an escort screen. On start it caches child widgets by path and wires the buttons. On show
 * it registers handlers for the begin, fresh, rob, info and buy-times events, draws the five route
 * slots, the level bar and the counters from DungeonManager, and then requests the active list
 * from the server. Button clicks only send requests, and the screen changes when the matching
 * event is raised. OnHusongInfo rebuilds the "items" rows and stores the received PBBaokuInfo in
 * baokuInfo, which OnHusongBegin and the per-frame OnUpdate then read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Protobuf;
using view;

public class HusongPanel : PanelBase
{

    /// <summary>
    /// Five slot objects, item1 to item5, filled in OnStart. Position i maps to config id i + 1 in
    /// UpdateSelectInfo and to CurrentIndex i + 1 in UpdateSelectItems.
    /// </summary>
    List<GameObject> selectObjs = new List<GameObject>();
    Button btnBegin;
    Button btnFresh;
    Button btnHelp;

    Text costText;
    Text husongText;
    Text robText;

    GameObject itemContent;
    GameObject itemPrefab;
    GameObject btnAdd;

    GameObject lvObj;

    /// <summary>
    /// Last list received in OnHusongInfo. OnHusongBegin inserts into it or replaces entries in it,
    /// and GetBaokuItemByPlayerId searches it, so both dereference it only after an info event has
    /// set it.
    /// </summary>
    PBBaokuInfo baokuInfo;

    public override void OnStart()
    {
        GameObject selectParent = CommonGameObject.GetChild(rootObj, "content");
        GameObject topParent = CommonGameObject.GetChild(selectParent, "select");

        for (int i = 0; i < 5; i++)
        {
            selectObjs.Add(CommonGameObject.GetChild(topParent, "item" + (i + 1)));
        }

        lvObj = CommonGameObject.GetChild(topParent, "process");
        costText = CommonGameObject.GetChildComponent<Text>(topParent, "Text");
        husongText = CommonGameObject.GetChildComponent<Text>(selectParent, "remain");
        robText = CommonGameObject.GetChildComponent<Text>(selectParent, "robRemain");
        btnAdd = CommonGameObject.GetChild(selectParent, "btnAdd");

        btnBegin = CommonGameObject.GetChildComponent<Button>(topParent, "begin");
        btnFresh = CommonGameObject.GetChildComponent<Button>(topParent, "fresh");
        // The help button is the Image child of the level bar object, not a sibling of the other
        // buttons.
        btnHelp = CommonGameObject.GetChildComponent<Button>(topParent, "process/Image");
       

        AddBackButtonClick();
        AddButtonClick(btnBegin, OnBeginClick);
        AddButtonClick(btnFresh, OnFreshClick);
        AddButtonClick(btnAdd, OnAddTimesClick);


        itemContent = CommonGameObject.GetChild(selectParent, "list/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");

        AddButtonClick(btnHelp, o =>
        {
            IL_UIManager.Instance.ShowView(GameSetting.NameUIHelp, true, new object[] {18 });
        });
    }

    void OnAddTimesClick(GameObject go)
    {

        // Compares purchases already made with the husong_buy allowance in the config for the
        // player's current VIP level. At or above that allowance the purchase is refused locally,
        // without contacting the server.
        if (DungeonManager.Instance.BaokuInfo.HusongBuyTimes >= VipProvider.Instance.GetConfById(VipManager.Instance.VipInfo.VipLevel).husong_buy)
        {
            GameUtil.ShowUIMessage("已达到当前购买次数上限，请提升VIP等级");
            return;
        }

        // Runs when the prompt closes, and only a true answer sends the buy request. The counters
        // are redrawn later by the GEHusongBuyTimes handler.
        Action<bool> final = b =>
        {
            if (b)
            {
                IL_NetManager.Instance.SendMessage2Server(RequestCode.HusongBuyTimes);
            }
        };


        // Prompt arguments are the title, a message holding the cost from SystemProvider, a false
        // flag and the callback.
        IL_UIManager.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "购买次数", string.Format("是够花费<size=25><b><color=green>{0}</color></b></size>元宝购买次数?", SystemProvider.Instance.GetHusongBuyTimesCost()), false, final });
    }

    void OnFreshClick(GameObject go)
    {
        // Nothing on screen changes here. OnHusongFresh redraws the slot highlight and cost when
        // GEHusongFresh is raised.
        IL_NetManager.Instance.SendMessage2Server(RequestCode.HusongFresh);
    }

    void OnBeginClick(GameObject go)
    {
        IL_NetManager.Instance.SendMessage2Server(RequestCode.HusongBegin);
    }

    public override void OnShow()
    {
        // Handlers are registered on every show and before the info request below, so its reply
        // event is caught.
        RegisterEvent(GameEventID.GEHusongBegin, OnHusongBegin);
        RegisterEvent(GameEventID.GEHusongFresh, OnHusongFresh);
        RegisterEvent(GameEventID.GEHusongRob, OnHusongRob);
        RegisterEvent(GameEventID.GEHusongInfo, OnHusongInfo);
        RegisterEvent(GameEventID.GEHusongBuyTimes, UpdateHusongAndRobTimes);

        // These draws use the state already cached in DungeonManager. The HusongInfo request at
        // the end fetches the active escorts, which OnHusongInfo draws.
        UpdateFreshCost();
        UpdateSelectInfo();
        UpdateLevelExpInfo();
        UpdateSelectItems();
        UpdateHusongAndRobTimes(null);
        IL_NetManager.Instance.SendMessage2Server(RequestCode.HusongInfo);
        // While shown, OnUpdate re-renders every list row, which keeps the countdown texts
        // current.
        RegisterUpdate(OnUpdate);
    }

    void UpdateFreshCost()
    {
        int cost = DungeonManager.Instance.GetHusongFreshCost();
        // A cost of 0 shows the free label instead of an ingot amount; a cost of 20 shows 元宝:20.
        if (cost == 0)
        {
            costText.text = "免费";
            return;
        }
        costText.text = "元宝:" + cost;
    }

    void UpdateSelectItems()
    {
        int index = DungeonManager.Instance.BaokuInfo.CurrentIndex;
        // CurrentIndex is one-based, so an index of 3 highlights selectObjs[2].
        GameUtil.SetTabStatus(selectObjs, index - 1);
    }

    /// <summary>
    /// The event argument is ignored, which lets this serve both as the buy-times handler and as a
    /// direct call with null.
    /// </summary>
    void UpdateHusongAndRobTimes(ClientEvent e)
    {
        var baokuInfo = DungeonManager.Instance.BaokuInfo;
        husongText.text = baokuInfo.HusongTimes.ToString();
        robText.text = baokuInfo.RobTimes.ToString();
    }

    void UpdateLevelExpInfo()
    {
        Text ExpText = CommonGameObject.GetChildComponent<Text>(lvObj, "Text");
        Text levelText = CommonGameObject.GetChildComponent<Text>(lvObj, "level");
        Slider slider = lvObj.GetComponent<Slider>();

        int level = DungeonManager.Instance.HsLevel;
        int exp = DungeonManager.Instance.HsExp;

        CommonDebugLog.Log(" update level and exp info and level is  " + level);

        HusongLvCfg cfg = HusongLvProvider.Instance.GetConfById(level);
        // With no config for the level, the texts and slider keep their previous values.
        if (cfg == null) return;

        levelText.text = string.Format("Lv.{0};", level);
        ExpText.text = string.Format("{0}/{1}", exp, cfg.need_exp);
        // The fill is exp over need_exp as a float; 30 of 120 gives 0.25.
        slider.value = exp * 1f / cfg.need_exp;
    }


    void UpdateSelectInfo()
    {
        for (int i = 0; i < selectObjs.Count; i++)
        {
            // Slot i shows config id i + 1, and its name colour comes from colorInfo at cfg.id +
            // 1. The state marker is hidden, and the first three reward_1 pairs fill the three
            // reward texts.
            HusongCfg cfg = HusongProvider.Instance.GetConfById(i + 1);
            Text name = CommonGameObject.GetChildComponent<Text>(selectObjs[i], "name");
            Text reward1 = CommonGameObject.GetChildComponent<Text>(selectObjs[i], "reward1");
            Text reward2 = CommonGameObject.GetChildComponent<Text>(selectObjs[i], "reward2");
            Text reward3 = CommonGameObject.GetChildComponent<Text>(selectObjs[i], "reward3");
            GameObject stateObj = CommonGameObject.GetChild(selectObjs[i], "state");

            name.text = cfg.name;
            name.color = StringConst.colorInfo[cfg.id + 1];
            stateObj.SetActive(false);

            reward1.text = GameUtil.GetItemDescByPair(cfg.reward_1[0]);
            reward2.text = GameUtil.GetItemDescByPair(cfg.reward_1[1]);
            reward3.text = GameUtil.GetItemDescByPair(cfg.reward_1[2]);
        }
    }

    void OnHusongBegin(ClientEvent e)
    {
        UpdateHusongAndRobTimes(null);
        UpdateSelectItems();
        UpdateFreshCost();
        UpdateLevelExpInfo();

        // Parameter 0 is this player's entry. A new row is created for it and named after its
        // PlayerId so that OnUpdate can find the data again.
        PBBaokuItem myItem = e.GetParameter<PBBaokuItem>(0);

        GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
        {
            o.name = myItem.PlayerId + "";
            InitHusongItem(o, myItem);
        });

        // Every stored entry with the same PlayerId is overwritten. If none matches, the entry is
        // appended, which keeps baokuInfo in step with the new row.
        bool replace = false;
        for (int i = 0; i < baokuInfo.Item.Count; i++)
        {
            if (baokuInfo.Item[i].PlayerId == myItem.PlayerId)
            {
                baokuInfo.Item[i] = myItem;
                replace = true;
            }
        }

        if (!replace)
        {
            baokuInfo.Item.Add(myItem);
        }
    }

    void OnHusongFresh(ClientEvent e)
    {
        UpdateSelectItems();
        UpdateFreshCost();
    }

    void OnHusongRob(ClientEvent e)
    {
      
    }

    void OnHusongInfo(ClientEvent e)
    {
        // The list is rebuilt each time, so earlier rows are destroyed first.
        destoryAllPerfabItems("items");

        PBBaokuInfo info = e.GetParameter<PBBaokuInfo>(0);

        foreach (PBBaokuItem item in info.Item)
        {
            // RemainTime is compared with server time. An entry whose end is now or past gets no
            // row but stays in the stored info.
            if (item.RemainTime - PlayerManager.Instance.GetServerTime() <= 0)
            {
                CommonDebugLog.Log(" need remmove husong item =====");
                continue;
            }

            GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
            {
                o.name = item.PlayerId + "";
                InitHusongItem(o, item);
            });
        }
        // The whole message, expired entries included, becomes the lookup source for
        // GetBaokuItemByPlayerId.
        baokuInfo = info;
    }

    void InitHusongItem(GameObject o, PBBaokuItem data)
    {
        Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
        Text robTimes = CommonGameObject.GetChildComponent<Text>(o, "robTimes");
        Text timeText = CommonGameObject.GetChildComponent<Text>(o, "time");
        Text type = CommonGameObject.GetChildComponent<Text>(o, "type");

        name.text = data.Name;
        // cd is RemainTime minus the server time, formatted by GetCooldownDesc. OnUpdate calls
        // this method again each frame, so cd is recomputed every frame.
        int cd = data.RemainTime - PlayerManager.Instance.GetServerTime();
        timeText.text = GameUtil.GetCooldownDesc(cd);
        HusongCfg cfg = HusongProvider.Instance.GetConfById(data.Index);
        // Quality colouring uses the config of the route this player took, looked up by
        // data.Index.
        GameUtil.FreshItemNameWithQuality(type, cfg.name, cfg.id);

        robTimes.text = "被劫：" + string.Format("{0} / 2", data.RobTime);

        // Clicking the row passes this data to OnRobPlayerClick.
        AddButtonClick(o, OnRobPlayerClick, data);
    }

    void OnUpdate()
    {
        if (getListItems("items").Count > 0)
        {
            foreach (GameObject o in getListItems("items"))
            {
                // Row names hold the PlayerId as text, set at creation, and are parsed back to
                // find the current data. A row with no matching entry is left as it is.
                PBBaokuItem data = GetBaokuItemByPlayerId(long.Parse(o.name));
                if (data != null)
                    InitHusongItem(o, data);
            }
        }
    }

    PBBaokuItem GetBaokuItemByPlayerId(long playerId)
    {
        // Linear search; returns null when no entry matches.
        foreach (PBBaokuItem item in baokuInfo.Item)
        {
            if (item.PlayerId == playerId) return item;
        }
        return null;
    }

    void OnRobPlayerClick(GameObject o, PBBaokuItem data)
    {
        // Two local checks come before the prompt: the row must not be the player's own, and
        // DungeonManager must report a rob count above zero. A failed check sends no request.
        if (data.PlayerId == PlayerManager.Instance.GetPlayerId())
        {
            GameUtil.ShowUIMessage("不能抢劫自己！");
            return;
        }
        if (DungeonManager.Instance.BaokuInfo.RobTimes <= 0)
        {
            GameUtil.ShowUIMessage("抢劫次数不足！");
            return;
        }

        Action<bool> final = ok =>
        {
            if (ok)
            {
                // The target's PlayerId, wrapped by PBUtil.Long, is the request payload.
                IL_NetManager.Instance.SendMessage2Server(RequestCode.HusongRob, PBUtil.Long(data.PlayerId));
            }
        };

        IL_UIManager.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "劫镖", "确定要抢劫<size=25><b><color=green>" + data.Name + "</color></b></size>吗？", false, final });
    }

}
