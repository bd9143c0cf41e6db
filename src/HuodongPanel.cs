/*
 * Drives a six-tab events window in which each tab shows one server-driven activity: cumulative
 * spend, a turntable, an item exchange, gift packs, summon milestones and cumulative login.
 * OnStart finds the six tab buttons and content roots. OnShow labels or hides each tab from the
 * activity types currently open, opens the first open one and subscribes to server result events.
 * Each Update method reads a config list from a provider and the player's progress from
 * HuodongManager.Instance.HuodongInfo, then rebuilds its list from pooled prefab items. Reward or
 * purchase clicks only send a request; the matching event handler then redraws that tab from the
 * refreshed data.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Protobuf;
using view;

public class HuodongPanel : PanelBase
{
    /// <summary>
    /// Tab buttons found by path "btn1".."btn6"; slot i belongs to activity type i + 1 in
    /// UpdateButtonStatus and OnShow.
    /// </summary>
    private GameObject[] btns = new GameObject[6];
    /// <summary>
    /// Content roots "obj1".."obj6"; SetTabObjectShow picks one by the same index as btns, and the
    /// event handlers redraw a tab by a fixed slot here.
    /// </summary>
    private GameObject[] objs = new GameObject[6];
    /// <summary>
    /// Shared date labels; only the cumulative-login and cumulative-spend tabs write them, so other
    /// tabs keep whatever those tabs last set.
    /// </summary>
    private Text beginText;
    private Text endText;

    /// <summary>
    /// Lookup and wiring only; the children must already exist under rootObj. Each tab button
    /// passes its own index to OnHuodongTabClick.
    /// </summary>
    public override void OnStart()
    {
        for (int i = 0; i < 6; i++)
        {
            btns[i] = CommonGameObject.GetChild(rootObj, "content/btns/btn" + (i+1));
            objs[i] = CommonGameObject.GetChild(rootObj, "content/obj" + (i+1));
            AddButtonClick<int>(btns[i], OnHuodongTabClick, i);
        }

        beginText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/beinTime");
        endText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/endTime");


        AddBackButtonClick();
    }

    /// <summary>
    /// Runs on each show: tab labels and visibility first, then the initial tab, so the opened tab
    /// is always one whose button is visible.
    /// </summary>
    public override void OnShow()
    {
        UpdateButtonStatus();

        List<HuodongType> huodongs = Singleton<HuodongManager>.Instance.GetTotalHuodongType();
        // Picks the first open activity in slot order; if none of types 1..6 is open, no tab is
        // selected.
        for (int i = 0; i < 6; i++)
        {
            if(huodongs.Contains((HuodongType)(i+1)))
            {
                // A null sender is passed because OnHuodongTabClick never reads its GameObject
                // argument.
                OnHuodongTabClick(null, i);
                break;
            }
        }

        // Six GERegisterHotTips events, one per tab button, each carrying this panel, the button
        // and an array of a string key with two float values.
        ClientEvent e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        e.AddParameter(this);
        e.AddParameter(btns[0]);
        e.AddParameter(new object[] { StringKey.HUODONG_TAB1_TIPS, 5f, 5f });

        e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        e.AddParameter(this);
        e.AddParameter(btns[1]);
        e.AddParameter(new object[] { StringKey.HUODONG_TAB2_TIPS, 5f, 5f });

        e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        e.AddParameter(this);
        e.AddParameter(btns[2]);
        e.AddParameter(new object[] { StringKey.HUODONG_TAB3_TIPS, 5f, 5f });

        e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        e.AddParameter(this);
        e.AddParameter(btns[3]);
        e.AddParameter(new object[] { StringKey.HUODONG_TAB4_TIPS, 5f, 5f });

        e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        e.AddParameter(this);
        e.AddParameter(btns[4]);
        e.AddParameter(new object[] { StringKey.HUODONG_TAB5_TIPS, 5f, 5f });

        e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        e.AddParameter(this);
        e.AddParameter(btns[5]);
        e.AddParameter(new object[] { StringKey.HUODONG_TAB6_TIPS, 5f, 5f });

        // Each server result event is routed to a handler that redraws only the tab it affects.
        RegisterEvent(GameEventID.GEHuodongTurntablePlay, OnHuodongTurntablePlay);
        RegisterEvent(GameEventID.GEAccChargeGain, OnAccChargeGain);
        RegisterEvent(GameEventID.GEAccLoginGain, OnAccLoginGain);
        RegisterEvent(GameEventID.GEHuodongExchange, OnHuodongExchange);
        RegisterEvent(GameEventID.GEHuodongChargeGift, OnHuodongChargeGift);
    }

    /// <summary>
    /// Highlights the chosen button, shows its root, then fills that root. Index 0 is cumulative
    /// spend, 1 turntable, 2 exchange, 3 gift packs, 4 summon milestones; any other index, in
    /// practice 5, falls to cumulative login.
    /// </summary>
    private void OnHuodongTabClick(GameObject go, int index)
    {
        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);

        if(index == 0)
        {
            UpdateAccChargeInfo(objs[index]);
        }else if(index == 1)
        {
            UpdateTurntable(objs[index]);
        }else if(index == 2)
        {
            UpdateExchangeInfo(objs[index]);
        }else if(index == 3)
        {
            UpdateChargeGift(objs[index]);
        }else if(index == 4)
        {
            UpdateQianjiCallInfo(objs[index]);
        }else
        {
            UpdateAccLoginInfo(objs[index]);
        }
    }

    /// <summary>
    /// Returns early without changing the list when the activity config or the login progress is
    /// missing.
    /// </summary>
    private void UpdateAccLoginInfo(GameObject go)
    {
        int accLoginId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.ACC_LOGIN);
        HuodongCfg conf = Singleton<HuodongProvider>.Instance.GetConfById(accLoginId);
        if (conf == null)
        {
            CommonDebugLog.Log(" conf id is " + accLoginId);
            return;
        }

        // Process is compared with each config's day count; Gains holds the config ids already
        // claimed.
        PBAccLoginInfo accLoginInfo = Singleton<HuodongManager>.Instance.HuodongInfo.AccLogin;
        if (accLoginInfo == null)
        {
            CommonDebugLog.Log(" acc login data is null");
            return;
        }

        beginText.text = "活动开启时间：<color=#009600>" + conf.begin + "</color>";
        endText.text = "活动结束时间：<color=#009600>" + conf.end + "</color>";


        GameObject content = CommonGameObject.GetChild(go, "lsit/Viewport/Content");
        GameObject perfab = CommonGameObject.GetChild(content, "item");

        List<HuodongAccLoginCfg> accLoginCfgs = Singleton<HuodongAccLoginProvider>.Instance.GetConfListByCondition(e => 
        {
            return e.huodong_id == accLoginId;
        });

        // Sort key puts each row in a band by state: claimable 0, not reached 1, claimed 2, plus
        // id. For example id 5 gives 5 when reachable, 10000005 when not reached and 20000005 when
        // claimed, so ids keep their order inside a band.
        GameUtil.SortByFunction(accLoginCfgs, e => 
        {
            int state = 0;
            if(accLoginInfo.Gains.Contains(e.id))
            {
                state = 2;
            }else if(accLoginInfo.Process >= e.day)
            {
                state = 0;
            }else
            {
                state = 1;
            }

            return state * 10000000 + e.id;
        });

        // Clears the rows built by an earlier call before the list is rebuilt, so a refresh does
        // not duplicate rows.
        destoryAllPerfabItems("accItems");

        accLoginCfgs.ForEach(e => 
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("accItems", perfab), o => 
            {
                Text title = CommonGameObject.GetChildComponent<Text>(o, "title");
                Text process = CommonGameObject.GetChildComponent<Text>(o, "process");
                Text reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
                Button btn = CommonGameObject.GetChildComponent<Button>(o, "btnGain");

                title.text = string.Format("累计登录{0}天", e.day);
                process.text = string.Format("{0}/{1}", accLoginInfo.Process, e.day);

                // Progress text uses colorInfo[2] once the required days are reached and
                // colorInfo[6] otherwise.
                if(accLoginInfo.Process >= e.day)
                {
                    process.color = StringConst.colorInfo[2];
                }else
                {
                    process.color = StringConst.colorInfo[6];
                }

                reward.text = GameUtil.GetItemDescByPair(e.reward);
                // Defaults are set first because a pooled row may come back with the disabled
                // state or "已领" text from an earlier use.
                btn.interactable = true;
                GameUtil.SetButtonText(btn, "领取");

                // Three outcomes: already claimed shows "已领" and is disabled; not enough days is
                // disabled; otherwise the row gets a click that sends the config id to the server.
                if(accLoginInfo.Gains.Contains(e.id))
                {
                    GameUtil.SetButtonText(btn, "已领");
                    btn.interactable = false;
                }else if(accLoginInfo.Process < e.day)
                {
                    btn.interactable = false;
                }else
                {
                    AddButtonClick(btn, f => 
                    {
                        // Only the request is sent here; the list is redrawn when GEAccLoginGain
                        // arrives and OnAccLoginGain rebuilds it.
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.HuodongAccLoginGain, PBUtil.Int(e.id));
                    });
                }
            });
        });
    }

    /// <summary>
    /// Shows summon milestones as read-only progress bars with no claim button. Returns early when
    /// the config or CallInfo is missing.
    /// </summary>
    private void UpdateQianjiCallInfo(GameObject go)
    {
        int huodongId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.QIANJI_CALL);
        if (Singleton<HuodongProvider>.Instance.GetConfById(huodongId) == null)
        {
            CommonDebugLog.Log(" conf id is " + huodongId);
            return;
        }

        PBHuodongQianjiCall callInfo = Singleton<HuodongManager>.Instance.HuodongInfo.CallInfo;
        if (callInfo == null)
        {
            CommonDebugLog.Log(" acc login data is null");
            return;
        }

        GameObject content = CommonGameObject.GetChild(go, "list/Viewport/Content");
        GameObject perfab = CommonGameObject.GetChild(content, "item");

        List<HuodongCallCfg> exchangeCfgs = Singleton<HuodongCallProvider>.Instance.GetConfListByCondition(e => 
        {
            return e.huodong_id == huodongId;
        });

        // Plain id order, so milestones appear as configured.
        GameUtil.SortByFunction(exchangeCfgs, e => 
        {
            return e.id;
        });

        destoryAllPerfabItems("callItems");

        foreach(var item in exchangeCfgs)
        {
            // Each row lambda captures this per-item local, so it draws its own config.
            HuodongCallCfg callCfg = item;
            GameUtil.InitPrefabItem(content, getListItemPerfab("callItems", perfab), o => 
            {
                Text missionDesc = CommonGameObject.GetChildComponent<Text>(o, "missionDesc");
                Slider process = CommonGameObject.GetChildComponent<Slider>(o, "process");
                Text gain = CommonGameObject.GetChildComponent<Text>(o, "process/Text");
                Text reward = CommonGameObject.GetChildComponent<Text>(o, "reward");

                missionDesc.text = string.Format("客栈高级召唤{0}次", callCfg.process);
                // Text shows raw progress against the target, e.g. "12/10" once passed.
                gain.text = string.Format("{0}/{1}", callInfo.Process, callCfg.process);
                reward.text = GameUtil.GetItemDescByPair(callCfg.reward);
                // Fraction of the target reached, e.g. 3 of 10 gives 0.3; a Unity Slider clamps
                // values above its maximum, so 12 of 10 shows a full bar.
                process.value = ((1.0f * callInfo.Process) / callCfg.process);
            });
        }
    }

    /// <summary>
    /// Lists gift packs bought with the AD_COIN currency, each limited to a number of purchases.
    /// </summary>
    private void UpdateChargeGift(GameObject go)
    {
        int huodongId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.CHARGE_GIFT);
        if (Singleton<HuodongProvider>.Instance.GetConfById(huodongId) == null)
        {
            CommonDebugLog.Log(" conf id is " + huodongId);
            return;
        }

        PBHuodongChargeGift chargeGift = Singleton<HuodongManager>.Instance.HuodongInfo.ChargeGift;
        if (chargeGift == null)
        {
            CommonDebugLog.Log(" acc login data is null");
            return;
        }

        GameObject content = CommonGameObject.GetChild(go, "list/Viewport/Content");
        GameObject perfab = CommonGameObject.GetChild(content, "item");

        List<HuodongGiftCfg> exchangeCfgs = Singleton<HuodongGiftProvider>.Instance.GetConfListByCondition(e => 
        {
            return e.huodong_id == huodongId;
        });

        GameUtil.SortByFunction(exchangeCfgs, e => 
        {
            return e.id;
        });

        destoryAllPerfabItems("accItems");

        foreach(var item in exchangeCfgs)
        {
            HuodongGiftCfg giftCfg = item;

            GameUtil.InitPrefabItem(content, getListItemPerfab("accItems", perfab), o => 
            {
                Text title = CommonGameObject.GetChildComponent<Text>(o, "title");
                Text process = CommonGameObject.GetChildComponent<Text>(o, "process");
                Text reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
                Button btn = CommonGameObject.GetChildComponent<Button>(o, "btnGain");

                title.text = giftCfg.name;
                reward.text = GameUtil.GetItemDescByPair(giftCfg.reward);

                // Purchases left are the configured limit minus how often this id appears in
                // Record; e.g. times 3 with one record gives "2/3".
                int remain = giftCfg.times - GameUtil.GetCount(chargeGift.Record, giftCfg.id);

                process.text = string.Format("{0}/{1}", remain, giftCfg.times);

                if(remain > 0)
                {
                    process.color = StringConst.colorInfo[2];
                }else
                {
                    process.color = StringConst.colorInfo[6];
                }

                // Buying is possible only while a purchase is left; the click handler is still
                // attached either way.
                btn.interactable = remain>0;

                GameUtil.SetButtonText(btn, giftCfg.price + "广告币");

                // Checks the local AD_COIN balance against the price before sending; a shortfall
                // shows the not-enough message instead of a request.
                AddButtonClick(btn, gameObject => 
                {
                    long ccount = Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.AD_COIN);
                    if(ccount < giftCfg.price)
                    {
                        GameUtil.ShowItemNotEnoughMessage(115);
                        return;
                    }

                    // The tab is redrawn when GEHuodongChargeGift arrives, through
                    // OnHuodongChargeGift.
                    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.HuodongChargeGift, PBUtil.Int(giftCfg.id));
                });
            });
        }
    }

    /// <summary>
    /// Builds the exchange shop. The header shows the player's current Jingshu count; each row
    /// shows goods, price and stock left.
    /// </summary>
    private void UpdateExchangeInfo(GameObject go)
    {
        int huodongId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.EXCHANGE);
        if (Singleton<HuodongProvider>.Instance.GetConfById(huodongId) == null)
        {
            CommonDebugLog.Log(" conf id is " + huodongId);
            return;
        }

        PBHuodongExchange exchangeInfo = Singleton<HuodongManager>.Instance.HuodongInfo.Exchange;
        if (exchangeInfo == null)
        {
            CommonDebugLog.Log(" acc login data is null");
            return;
        }

        List<HuodongExchangeCfg> exchangeCfgs = Singleton<HuodongExchangeProvider>.Instance.GetConfListByCondition(e => 
        {
            return e.huodong_id == huodongId;
        });

        GameUtil.SortByFunction(exchangeCfgs, e => 
        {
            return e.id;
        });

        CommonGameObject.GetChildComponent<Text>(go, "bg/value").text = string.Format("{0}：{1}", GameUtil.GetNameByConfId(ItemConst.Jingshu), Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.Jingshu));

        GameObject content = CommonGameObject.GetChild(go, "bg/list/Viewport/Content");
        GameObject perfab = CommonGameObject.GetChild(content, "item");

        destoryAllPerfabItems("exchangeItems");
        foreach(var item in exchangeCfgs)
        {
            HuodongExchangeCfg cfg = item;
            GameUtil.InitPrefabItem(content, getListItemPerfab("exchangeItems", perfab), o => 
            {
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                Text price = CommonGameObject.GetChildComponent<Text>(o, "price");
                Text remainText = CommonGameObject.GetChildComponent<Text>(o, "remain");

                int remain = 0;
                // A limit of 0 means unlimited: remain becomes 9999999 so the sold-out check never
                // fires, and the stock label is hidden.
                if (cfg.limit == 0)
                {
                    remain = 9999999;
                    remainText.gameObject.SetActive(false);
                }else
                {
                    // Stock left is the limit minus the purchases recorded for this id; at 0 the
                    // label reads "已售罄".
                    remain = cfg.limit - GameUtil.GetCount(exchangeInfo.Record, cfg.id);
                    if(remain == 0)
                    {
                        remainText.text = "已售罄";
                    }else
                    {
                        remainText.text = string.Format("剩余<b>{0}</b>个", remain);
                    }
                }

                GameUtil.FreshItemNameWithQuality(name, cfg.goods.key);
                name.text = name.text + "  x" + cfg.goods.value;
                price.text = GameUtil.GetNameByConfId(cfg.price.key) + "：" + GameUtil.TranslateItemCount(cfg.price.value);
                // The whole row is the click target. remain is captured when the row is built, so
                // it stays fixed until the tab is rebuilt after a GEHuodongExchange event.
                AddButtonClick(o, gameobject => 
                {
                    if (remain <= 0)
                    {
                        GameUtil.ShowUIMessage("已售罄！");
                        return;
                    }

                    // Called back by the quantity selector with the chosen count; sends the config
                    // id and count as a pair.
                    Action<int> onCountSelected = count =>
                    {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.HuodongExchange, PBUtil.Pair(cfg.id, count));
                    };

                    // Opens the quantity selector with the config, the callback and the remaining
                    // stock, so the chosen amount is meant to stay within remain.
                    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, new object[] { "exchange", cfg, onCountSelected, remain }, null);
                });
            });
        }
    }

    /// <summary>
    /// Handles a turntable result: parameter 0 lists the hits as triples, with A the slot used for
    /// the animation, B the item id and C the count.
    /// </summary>
    private void OnHuodongTurntablePlay(ClientEvent e)
    {
        PBIntTripleList pBIntTriple = e.GetParameter<PBIntTripleList>(0);

        GameObject go = objs[1];

        // Totals counts by item id so repeated hits of one item, e.g. two hits of id 7 with 100
        // and 50, show as one entry of 150.
        Dictionary<int, long> items = new Dictionary<int, long>();

        foreach(var item in pBIntTriple.List)
        {
            if(items.ContainsKey(item.B))
            {
                items[item.B] += item.C;
            }else
            {
                items[item.B] = item.C;
            }
        }

        GameObject headBar = CommonGameObject.GetChild(go, "zhizhen");
        // Key 1 spins the pointer and shows the rewards only once the tween ends; any other key
        // shows the rewards right away.
        if (pBIntTriple.Key == 1)
        {
            // Eight slots of 45° make a full turn, and 11 extra turns are added for the spin. For
            // A = 3: -(3-1)*45 - 3960 + 45 = -4005°.
            float target = -(pBIntTriple.List[0].A - 1) * 45 - 360 * 11 + 45;
            headBar.transform.rotation.Set(0, 0, 180f, 0.0f);
            headBar.transform.DORotate(new Vector3(0, 0, target), 5.0f, RotateMode.Fast).OnComplete(() =>
            {
                GameUtil.ShowGainItems(items);
            });
        }
        else
        {
            GameUtil.ShowGainItems(items);
        }

        // Reads the score from the manager after the result, so the label shows the updated value.
        PBHuodongTurntable turntable = Singleton<HuodongManager>.Instance.HuodongInfo.Turntable;

        CommonGameObject.GetChildComponent<Text>(go, "score").text = string.Format("当前积分：{0}", turntable.Score);
        
        Text btn1Cost = CommonGameObject.GetChildComponent<Text>(go, "btn1/cost");
        Text btn10Cost = CommonGameObject.GetChildComponent<Text>(go, "btn10/cost");
        btn1Cost.text = "2500积分";
        btn10Cost.text = "25000积分";
    }

    /// <summary>
    /// Fills the turntable tab: eight slot labels from the configs in id order, the score, the
    /// fixed costs and the two spin buttons.
    /// </summary>
    private void UpdateTurntable(GameObject go)
    {
        int huodongId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.CONSUME_TURNTABLE);
        if (Singleton<HuodongProvider>.Instance.GetConfById(huodongId) == null)
        {
            CommonDebugLog.Log(" conf id is " + huodongId);
            return;
        }

        PBHuodongTurntable turntable = Singleton<HuodongManager>.Instance.HuodongInfo.Turntable;

        if (turntable == null)
        {
            CommonDebugLog.Log(" acc login data is null");
            return;
        }

        List<HuodongTurntableCfg> cfgs = Singleton<HuodongTurntableProvider>.Instance.GetConfListByCondition(e => 
        {
            return e.huodong_id == huodongId;
        });

        GameUtil.SortByFunction(cfgs, e => 
        {
            return e.id;
        });

        // Expects at least eight configs for this activity; cfgs[i] past the end of the list
        // throws ArgumentOutOfRangeException.
        for (var i = 0; i < 8; i++)
        {
            GameObject item = CommonGameObject.GetChild(go, "circle/item" + (i + 1));
            Text nameText = CommonGameObject.GetChildComponent<Text>(item, "item/name");
            Text count = CommonGameObject.GetChildComponent<Text>(item, "item/count");

            GameUtil.FreshItemNameWithQuality(nameText, cfgs[i].reward.key);
            count.text = "x " + GameUtil.TranslateItemCount(cfgs[i].reward.value);
        }

        Text btn1Cost = CommonGameObject.GetChildComponent<Text>(go, "btn1/cost");
        Text btn10Cost = CommonGameObject.GetChildComponent<Text>(go, "btn10/cost");
        CommonGameObject.GetChildComponent<Text>(go, "score").text = string.Format("当前积分：{0}", turntable.Score);
        btn1Cost.text = "2500积分";
        btn10Cost.text = "25000积分";

        Button btn1 = CommonGameObject.GetChildComponent<Button>(go, "btn1");
        Button btn10 = CommonGameObject.GetChildComponent<Button>(go, "btn10");

        // The single-spin button sends type 1 and the ten-spin button sends type 2; the result
        // comes back through GEHuodongTurntablePlay.
        AddButtonClick<int>(btn1, OnTurntablePlayClick, 1);
        AddButtonClick<int>(btn10, OnTurntablePlayClick, 2);
    }

    /// <summary>
    /// Sends only the spin type; score and rewards are updated from the server reply.
    /// </summary>
    private void OnTurntablePlayClick(GameObject go, int type)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.HuodongTurntablePlay, PBUtil.Int(type));
    }

    /// <summary>
    /// Redraws slot 2, the exchange tab, after an exchange result so remaining stock and the
    /// Jingshu count are current.
    /// </summary>
    private void OnHuodongExchange(ClientEvent e)
    {
        UpdateExchangeInfo(objs[2]);
    }

    /// <summary>
    /// Redraws slot 3, the gift-pack tab, after a purchase result.
    /// </summary>
    private void OnHuodongChargeGift(ClientEvent e)
    {
        UpdateChargeGift(objs[3]);
    }

    /// <summary>
    /// Redraws slot 5, the cumulative-login tab, after a claim result.
    /// </summary>
    private void OnAccLoginGain(ClientEvent e)
    {
        UpdateAccLoginInfo(objs[5]);
    }

    /// <summary>
    /// Redraws slot 0, the cumulative-spend tab, after a claim result.
    /// </summary>
    private void OnAccChargeGain(ClientEvent e)
    {
        UpdateAccChargeInfo(objs[0]);
    }

    /// <summary>
    /// Same flow as UpdateAccLoginInfo but for TOTAL_CHARGE: Process is compared with each config's
    /// need amount of AD_COIN spent instead of a day count.
    /// </summary>
    private void UpdateAccChargeInfo(GameObject go)
    {
        int accLoginId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.TOTAL_CHARGE);
        HuodongCfg conf = Singleton<HuodongProvider>.Instance.GetConfById(accLoginId);
        if (conf == null)
        {
            CommonDebugLog.Log(" conf id is " + accLoginId);
            return;
        }

        PBHuodongAccCharge accCharge = Singleton<HuodongManager>.Instance.HuodongInfo.AccCharge;
        if (accCharge == null)
        {
            CommonDebugLog.Log(" acc login data is null");
            return;
        }

        beginText.text = "活动开启时间：<color=#009600>" + conf.begin + "</color>";
        endText.text = "活动结束时间：<color=#009600>" + conf.end + "</color>";

        GameObject content = CommonGameObject.GetChild(go, "lsit/Viewport/Content");
        GameObject perfab = CommonGameObject.GetChild(content, "item");

        List<AccChargeCfg> accChargeCfgs = Singleton<AccChargeProvider>.Instance.GetConfListByCondition(e => 
        {
            return e.huodong_id == accLoginId;
        });

        // Same band sort as the login list: claimable 0, not reached 1, claimed 2, each band times
        // 10000000 plus id.
        GameUtil.SortByFunction(accChargeCfgs, e => 
        {
            int state = 0;
            if(accCharge.Gains.Contains(e.id))
            {
                state = 2;
            }else if(accCharge.Process >= e.need)
            {
                state = 0;
            }else
            {
                state = 1;
            }

            return state * 10000000 + e.id;
        });

        destoryAllPerfabItems("accItems");

        accChargeCfgs.ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("accItems", perfab), o =>
            {
                Text title = CommonGameObject.GetChildComponent<Text>(o, "title");
                Text process = CommonGameObject.GetChildComponent<Text>(o, "process");
                Text reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
                Button btn = CommonGameObject.GetChildComponent<Button>(o, "btnGain");

                title.text = string.Format("累计使用<b>{0}</b>广告币", e.need);
                process.text = string.Format("{0}/{1}", accCharge.Process, e.need);

                if (accCharge.Process >= e.need)
                {
                    process.color = StringConst.colorInfo[2];
                }
                else
                {
                    process.color = StringConst.colorInfo[6];
                }

                reward.text = GameUtil.GetItemDescByPair(e.reward);
                btn.interactable = true;
                GameUtil.SetButtonText(btn, "领取");

                // Claimed rows show "已领" and are disabled, rows below the need are disabled, and
                // claimable rows send the config id.
                if (accCharge.Gains.Contains(e.id))
                {
                    GameUtil.SetButtonText(btn, "已领");
                    btn.interactable = false;
                }
                else if (accCharge.Process < e.need)
                {
                    btn.interactable = false;
                }
                else
                {
                    AddButtonClick(btn, f =>
                    {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.HuodongAccChargeGain, PBUtil.Int(e.id));
                    });
                }
            });
        });
    }

    /// <summary>
    /// Shows a tab only when its type i + 1 is in the open list, and labels it with that activity's
    /// config name.
    /// </summary>
    private void UpdateButtonStatus()
    {
        List<HuodongType> huodongs = Singleton<HuodongManager>.Instance.GetTotalHuodongType();
        for(int i=0;i<6;i++)
        {
            // Casting i + 1 links slot 0 to type 1 through slot 5 to type 6; changing either the
            // slot or enum order breaks this match.
            HuodongType type = (HuodongType)(i + 1);
            if (huodongs.Contains(type))
            {
                int id = Singleton<HuodongManager>.Instance.GetHuodongIdByType(type);
                HuodongCfg cfg = Singleton<HuodongProvider>.Instance.GetConfById(id);
                GameUtil.SetButtonText(btns[i], cfg.name);
                btns[i].gameObject.SetActive(true);
            }else
            {
                btns[i].gameObject.SetActive(false);
            }
        }
    }
}
