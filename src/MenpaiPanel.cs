/*
 * Drives a four-tab panel whose tab buttons and content objects are paired by index. OnStart
 * caches child objects by path and wires every button. OnShow registers a per-frame update and the
 * game events, then opens the tab given in args[0] (or tab 0) through OnMenpaiTabClick, which
 * gates each tab on a function-open check before refreshing it. Tab 0 browses levels 1 to 6
 * locally. Tab 1 asks the server for data and fills its rows when the GEOfflineInfo event arrives.
 * Tab 2 reads player and config data and is refreshed again after GEMenpaiXiulian. OnClose resets
 * the shared selection fields to -1.
 */
using UnityEngine;
using System.Collections.Generic;
using view;
using UnityEngine.UI;
using Protobuf;
using System;

public class MenpaiPanel : PanelBase
{

    /// <summary>
    /// Tab content roots and tab buttons; btns[i] and objs[i] belong to the same tab, and tab
    /// indexes 0..3 are used throughout.
    /// </summary>
    GameObject[] objs = new GameObject[4];
    GameObject[] btns = new GameObject[4];
    Text menpaiText;
    GameObject wugongContnet;
    GameObject wugongPrefab;
    Text levelText;
    GameObject btnNext;
    GameObject btnPre;
    GameObject btnBattle;
    GameObject btnHelp1;
    GameObject btnShop1;
    GameObject attrContent;
    GameObject attrPrefab;
    /// <summary>
    /// Type buttons on tab 2; a button's index becomes menpaiMasterType.
    /// </summary>
    Button[] menpaiMasterBtns = new Button[4];
    /// <summary>
    /// Action buttons on tab 2; button index i is sent as i + 1 and also selects cost config id i +
    /// 1.
    /// </summary>
    GameObject[] masterXiulianBtns = new GameObject[3];

    GameObject[] pvpItems = new GameObject[4];
    Text pvpRewardText;
    Text pvpMyRankText;
    Text pvpTimesText;
    GameObject btnHelp2;
    GameObject btnFresh;
    GameObject btnShop2;
    GameObject btnMenpaiRank;
    GameObject btnPvpRecord;
    GameObject btnPvpAddTimes;
    /// <summary>
    /// Level being browsed on tab 0, kept in 1..6 by the pre/next handlers; it starts at the
    /// player's real level and is -1 after close.
    /// </summary>
    int currentMenpaiLevel;
    /// <summary>
    /// Selected type index 0..3 on tab 2; requests and labels use it as menpaiMasterType + 1.
    /// </summary>
    int menpaiMasterType;
    /// <summary>
    /// Active tab index; OnUpdate reads it, and it is -1 after close.
    /// </summary>
    int currentType;
    public override void OnStart()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            // Paths are 1-based, so i = 0 resolves "bg/btns/btn1" and "bg/obj1".
            btns[i] = CommonGameObject.GetChild(rootObj, "bg/btns/btn" + (i + 1));
            objs[i] = CommonGameObject.GetChild(rootObj, "bg/obj" + (i + 1));
            // The loop index is passed to the handler as the tab index.
            AddButtonClick(btns[i], OnMenpaiTabClick, i);
        }
        menpaiText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/title/Text");
        levelText = CommonGameObject.GetChildComponent<Text>(objs[0], "level/Text");
        wugongContnet = CommonGameObject.GetChild(objs[0], "wugongs");
        wugongPrefab = CommonGameObject.GetChild(wugongContnet, "item");
        attrContent = CommonGameObject.GetChild(objs[0], "attr");
        attrPrefab = CommonGameObject.GetChild(attrContent, "Text");
        btnBattle = CommonGameObject.GetChild(objs[0], "btnBattle");
        btnPre = CommonGameObject.GetChild(objs[0], "btnPre");
        btnNext = CommonGameObject.GetChild(objs[0], "btnNext");
        btnHelp1 = CommonGameObject.GetChild(objs[0], "btnHelp");
        btnShop1 = CommonGameObject.GetChild(objs[0], "btnShop");

        // Pre/next only move the local browse level; battle sends a request.
        AddButtonClick(btnPre, OnPreLevelClick);
        AddButtonClick(btnNext, OnNextLevelClick);
        AddButtonClick(btnBattle, OnBattleMenpaiLevelClick);
        // The int argument selects the help page and shop type in the shared handlers.
        AddButtonClick(btnHelp1, OnHelpClick, 1);
        AddButtonClick(btnShop1, OnShopClick, 1);

        for (int i = 0; i < pvpItems.Length; i++)
        {
            pvpItems[i] = CommonGameObject.GetChild(objs[1], "items/item" + (i + 1));
        }
        pvpMyRankText = CommonGameObject.GetChildComponent<Text>(objs[1], "info/myRank/Text");
        pvpRewardText = CommonGameObject.GetChildComponent<Text>(objs[1], "info/reward");
        btnHelp2 = CommonGameObject.GetChild(objs[1], "info/btnHelp");
        btnFresh = CommonGameObject.GetChild(objs[1], "info/btnFresh");
        btnShop2 = CommonGameObject.GetChild(objs[1], "info/btnShop");
        btnMenpaiRank = CommonGameObject.GetChild(objs[1], "info/btnRank");
        btnPvpRecord = CommonGameObject.GetChild(objs[1], "info/btnRecord");
        pvpTimesText = CommonGameObject.GetChildComponent<Text>(objs[1], "count/Text");
        btnPvpAddTimes = CommonGameObject.GetChild(objs[1], "count/add");
        AddButtonClick(btnHelp2, OnHelpClick, 2);
        AddButtonClick(btnShop2, OnShopClick, 2);
        AddButtonClick(btnFresh, OnPvpRefreshClick);
        AddButtonClick(btnMenpaiRank, OnMenpaiRankClick);
        AddButtonClick(btnPvpRecord, OnPvpRecordClick);
        AddButtonClick(btnPvpAddTimes, OnPvpBuyTimesClick);
        //修炼个部分的按钮添加
        for (int i = 0; i < menpaiMasterBtns.Length; i++)
        {
            // The tab 2 children are resolved relative to objs[2].
            menpaiMasterBtns[i] = CommonGameObject.GetChildComponent<Button>(objs[2], "types/type" + (i + 1));
            AddButtonClick(menpaiMasterBtns[i], OnMenpaiMasterTypeChange, i);
        }
        for (int i = 0; i < masterXiulianBtns.Length; i++)
        {
            masterXiulianBtns[i] = CommonGameObject.GetChild(objs[2], "info1/btn" + (i + 1));
            AddButtonClick(masterXiulianBtns[i], OnMasterXiulianButtonClick, i);
        }
        GameObject btnHelp3 = CommonGameObject.GetChild(objs[2], "btnHelp");
        AddButtonClick(btnHelp3, OnHelpClick, 3);
    }

    void OnHelpClick(GameObject go, int index)
    {
        // The help page id is offset by 7, so help buttons 1, 2 and 3 open pages 8, 9 and 10.
        IL_UIManager.Instance.ShowView(GameSetting.NameUIHelp, true, new object[] { index + 7 });
    }
    void OnShopClick(GameObject go, int index)
    {
        // Index 1 comes from the tab 0 shop button and index 2 from the tab 1 shop button; any
        // other value opens nothing.
        if (index == 1)
        {
            IL_UIManager.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.MENPAI });
        }
        else if (index == 2)
        {
            IL_UIManager.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.RONGWUTANG });
        }
    }

    void OnPvpRefreshClick(GameObject go)
    {

    }
    void OnMenpaiRankClick(GameObject go)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUIMenpaiRankView, true);
    }
    void OnPvpRecordClick(GameObject go)
    {

    }
    /// <summary>
    /// The buy request is sent only after two local checks and a confirmation prompt.
    /// </summary>
    void OnPvpBuyTimesClick(GameObject go)
    {
        // A reset is only offered once all attempts are used (PvpTimes is 0).
        if(DungeonManager.Instance.PvpTimes > 0)
        {
            GameUtil.ShowUIMessage("还有剩余挑战次数，无法重置");
            return;
        }
        // The reset count is capped by the menpai_pk value of the VIP config for the player's VIP
        // level; e.g. PvpBuyTimes 2 with menpai_pk 2 is refused.
        if(DungeonManager.Instance.PvpBuyTimes >= VipProvider.Instance.GetConfById(VipManager.Instance.VipInfo.VipLevel).menpai_pk)
        {
            GameUtil.ShowUIMessage("已达到当前重置次数上限，请提升VIP等级");
            return;
        }
        // Called by the prompt view with the user's choice; the request carries no payload and
        // goes out only on confirmation.
        Action<bool> act = ok =>
        {
            if (ok)
            {
                IL_NetManager.Instance.SendMessage2Server(RequestCode.BuyMenpaiPvpTimes, null);
            }
        };
        // Prompt arguments are title, message, a false flag and the callback; the cost shown comes
        // from SystemProvider.
        IL_UIManager.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "门派比武重置",
            string.Format("是否确定花费<size=25><b><color=green>{0}</color></b></size>元宝重置挑战次数！", SystemProvider.Instance.GetBuyMenpaiPvpCost()), false, act });
    }
    void OnMasterXiulianButtonClick(GameObject go, int index)
    {
        // Both values are sent 1-based: type index 0 with button index 2 sends (1, 3).
        IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiMasterXiulian,
            PBUtil.Pair(menpaiMasterType + 1, index + 1));
    }
    void OnMenpaiMasterTypeChange(GameObject go, int index)
    {
        // Stored so OnMasterXiulianButtonClick and the refresh after GEMenpaiXiulian use this
        // type.
        menpaiMasterType = index;
        GameUtil.SetTabStatus(menpaiMasterBtns, index);
        Slider expSlier = CommonGameObject.GetChildComponent<Slider>(objs[2], "info2/exp");
        Text expText = CommonGameObject.GetChildComponent<Text>(expSlier.gameObject, "Text");

        // The pair's Key is shown as the current layer and Value as progress; the required amount
        // comes from the config for the next layer (Key + 1).
        var masterPb = PlayerManager.Instance.MenpaiMaster[index];
        int master_need_cost = MenpaiMasterProvider.Instance.GetConfById(masterPb.Key + 1).need;
        // Progress ratio: Value 30 with need 60 gives 0.5 and the text "30/60".
        expSlier.value = 1.0f * masterPb.Value / master_need_cost;
        expText.text = string.Format("{0}/{1}", masterPb.Value, master_need_cost);

        Text currentLayer = CommonGameObject.GetChildComponent<Text>(objs[2], "info2/currentLayer");
        Text nextLayer = CommonGameObject.GetChildComponent<Text>(objs[2], "info2/nextLayer");
        Text currentAttr = CommonGameObject.GetChildComponent<Text>(objs[2], "info2/currentAttr");
        Text nextAttr = CommonGameObject.GetChildComponent<Text>(objs[2], "info2/nextAttr");
        Text desc = CommonGameObject.GetChildComponent<Text>(objs[2], "info2/desc");

        currentLayer.text = PlayerManager.Instance.MenpaiMaster[index].Key + "层";
        nextLayer.text = (PlayerManager.Instance.MenpaiMaster[index].Key + 1) + "层";

        // The percentage is layer / 10: Key 15 shows "1.5%" and the next layer "1.6%".
        currentAttr.text = (PlayerManager.Instance.MenpaiMaster[index].Key / 10.0f) + "%";
        nextAttr.text = ((PlayerManager.Instance.MenpaiMaster[index].Key + 1) / 10.0f) + "%";

        // Both placeholders use the same waigongName entry, indexed by the 1-based type.
        desc.text = string.Format("提升造成的<color=#00D400><b>{0}</b></color>武学最终威力\r\n" +
            "减免受到的<color=#00D400><b>{1}</b></color>武学最终伤害",
            StringConst.waigongName[menpaiMasterType + 1], StringConst.waigongName[menpaiMasterType + 1]);
    }

    void UpdateMenpaiPvpTimes(ClientEvent e)
    {
        // The remaining count is shown over a fixed total of 3.
        pvpTimesText.text = string.Format("剩余挑战次数{0}/3", DungeonManager.Instance.PvpTimes);
    }
    void OnMenpaiPvpInfo(ClientEvent e)
    {
        // Attempts are refreshed first; the rows then read pbInfo.Item[0..3], so the reply must
        // hold at least four entries.
        UpdateMenpaiPvpTimes(null);
        var pbInfo = e.GetParameter<PBOfflinePvpItemList>(0);
        for (int i = 0; i < pvpItems.Length; i++)
        {
            UpdatePvpItem(pvpItems[i], pbInfo.Item[i]);
        }
        pvpMyRankText.text = string.Format("我的排名：{0}", pbInfo.Rank);
        // The reward line is looked up by the player's own rank.
        pvpRewardText.text = "当前排名奖励：" + GameUtil.GetItemDescByTableWithColor(MenpaiPvpRewardProvider.Instance.GetConfByRank(pbInfo.Rank).reward, 1);

    }
    void UpdatePvpItem(GameObject go, PBOfflinePvpItem pb)
    {
        Text rankText = CommonGameObject.GetChildComponent<Text>(go, "rank");
        Text nameText = CommonGameObject.GetChildComponent<Text>(go, "name");
        Text scoreText = CommonGameObject.GetChildComponent<Text>(go, "score");

        rankText.text = string.Format("第{0}名", pb.Rank);
        nameText.text = pb.Name;
        scoreText.text = string.Format("战力:{0}", pb.BattleScore);

        Button battleBtn = CommonGameObject.GetChildComponent<Button>(go, "btnBattle");
        // The click handler captures pb and sends its rank and entity id as the battle target.
        AddButtonClick(battleBtn, o =>
        {
            //发送挑战的请求
            IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiPvpBattle,
            PBUtil.PairIntLong(pb.Rank, pb.EntityId));

        });
    }
    void OnMenpaiTabClick(GameObject go, int index)
    {
        // Function ids are 11 + tab index (11..14); if the check fails, the tab and currentType
        // stay unchanged.
        if(!FunOpenProvider.Instance.GetFunIsOpenByFunId(11 + index, true))
        {
            return;
        }
        currentType = index;
        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);
        // Tab 3 has no case, so it only switches the visible content and tab state.
        switch (index)
        {
            case 0:
                // Resets the browse level to the player's real level before drawing.
                UpdateMenpaiXiuxianInfo(null);
                break;
            case 1:
                UpdateMenpaiPvpTimes(null);
                // Tab 1 rows are not drawn here; they are filled when the server reply triggers
                // OnMenpaiPvpInfo.
                UpdateMenpaiPvpRankInfo();
                break;
            case 2:
                // Opening tab 2 always selects type 0.
                UpdateMenpaiMasterInfo(0);
                break;
        }
    }
    void UpdateMenpaiMasterInfo(int index = 0)
    {
        OnMenpaiMasterTypeChange(null, index);
        // Fixed count of 4, matching menpaiMasterBtns and the MenpaiMaster entries read.
        for (int i = 0; i < 4; i++)
        {
            UpdateMenpaiMasterTypeLayerInfo(menpaiMasterBtns[i].gameObject, i, PlayerManager.Instance.MenpaiMaster[i].Key);
        }
        for (int i = 0; i < masterXiulianBtns.Length; i++)
        {
            Text costText = CommonGameObject.GetChildComponent<Text>(masterXiulianBtns[i], "cost");
            var pair = MenpaiXiulianCostProvider.Instance.GetConfById(i + 1).cost;
            // The third button is free while free uses remain, and this takes precedence;
            // otherwise any discount halves the configured amount (e.g. 40 becomes 20) on all
            // three buttons.
            if (i == 2 && PlayerManager.Instance.MpHighFreeTimes > 0)
            {
                costText.text = "免费";
            }
            else if (PlayerManager.Instance.MpDiscountTimes > 0)
            {
                costText.text = GameUtil.GetItemDesc(pair.key, pair.value/2);
            }
            else
            {
                costText.text = GameUtil.GetItemDesc(pair.key, pair.value);
            }
        }
        // Both helpers write "count1/Text", so the count shown is the same either way.
        UpdateMenpaiMastrBaseInfo();
        UpdateDiscountRemainTime();
    }
    void UpdateMenpaiMastrBaseInfo()
    {
        CommonGameObject.GetChildComponent<Text>(objs[2], "count1/Text").text = string.Format("半价修炼次数：{0}", PlayerManager.Instance.MpDiscountTimes);
        // The free count is shown over a fixed 10.
        CommonGameObject.GetChildComponent<Text>(objs[2], "count2/Text").text = string.Format("免费高级修炼次数：{0}/10", PlayerManager.Instance.MpHighFreeTimes);
    }
    //更新门派修炼修炼的层数
    void UpdateMenpaiMasterTypeLayerInfo(GameObject go, int index, int level)
    {

        Text name = CommonGameObject.GetChildComponent<Text>(go, "name");
        Text layer = CommonGameObject.GetChildComponent<Text>(go, "layer");
        name.text = StringConst.masterNames[index];
        layer.text = string.Format("层数:{0}", level);
    }
    //更新修炼部分的信息
    void UpdateMenpaiXiuxianInfo(ClientEvent e)
    {
        // Reached on tab open and on GEMenpaiLevelUp, so after a level up the view returns to the
        // player's new level.
        currentMenpaiLevel = PlayerManager.Instance.GetMenpaiLevel();
        // numInfo is indexed directly by the level number.
        levelText.text = StringConst.numInfo[currentMenpaiLevel] + "阶弟子";
        UpdateMenpaiWugongInfo();
        UpdateButtonStatus();
    }
    //更新门派比武部分的信息
    void UpdateMenpaiPvpRankInfo()
    {
        IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiPvpInfo, null);
    }
    //当学习武功成功时更新界面
    void OnWugognStudy(ClientEvent e)
    {
        UpdateMenpaiWugongInfo();
    }
    //当挑战按钮被点击
    void OnBattleMenpaiLevelClick(GameObject go)
    {
        // The requirement is taken from the config for the player's real level, not the browsed
        // level; a missing config returns silently.
        MenpaiLevelAttrCfg cfg = MenpaiLevelAttrProvider.Instance.GetConfById(PlayerManager.Instance.GetMenpaiLevel());
        if(cfg == null)
        {
            return;
        }
        // The player's general level must reach need_level, otherwise a message names the required
        // level.
        if(PlayerManager.Instance.GetLevel() < cfg.need_level)
        {
            GameUtil.ShowUIMessage("阅历达到" + GameUtil.GetLevelDesc(cfg.need_level) + "才可挑战!");
            return;
        }
        IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiNextLevel, null);
    }
    //防派等级下一级被点击
    void OnNextLevelClick(GameObject o)
    {
        // Upper bound of browsing is 6; the button is also hidden there by UpdateButtonStatus.
        if (currentMenpaiLevel == 6)
        {
            return;
        }
        currentMenpaiLevel++;
        UpdateMenpaiWugongInfo();
        UpdateButtonStatus();
    }
    void OnPreLevelClick(GameObject o)
    {
        // Lower bound of browsing is 1.
        if (currentMenpaiLevel == 1)
        {
            return;
        }
        currentMenpaiLevel--;
        UpdateMenpaiWugongInfo();
        UpdateButtonStatus();
    }
    /// <summary>
    /// Shows or hides pre/next at the bounds and sets the battle button state for the browsed
    /// level.
    /// </summary>
    void UpdateButtonStatus()
    {
        if (currentMenpaiLevel == 6)
        {
            btnNext.SetActive(false);
        }
        else
        {
            btnNext.SetActive(true);
        }
        if (currentMenpaiLevel == 1)
        {
            btnPre.SetActive(false);
        }
        else
        {
            btnPre.SetActive(true);
        }
        // The battle button is disabled by default and enabled only when the browsed level is
        // exactly one above the player's level. With player level 3: level 4 is enabled, levels 2
        // and 3 get the other label, and level 5 keeps the challenge label but stays disabled.
        btnBattle.GetComponent<Button>().interactable = false;
        if (currentMenpaiLevel == PlayerManager.Instance.GetMenpaiLevel() + 1)
        {
            GameUtil.SetButtonText(btnBattle, "挑战");
            btnBattle.GetComponent<Button>().interactable = true;
        }
        else if(currentMenpaiLevel < PlayerManager.Instance.GetMenpaiLevel() + 1)
        {
            GameUtil.SetButtonText(btnBattle, "已击杀");
        }
        else
        {
            GameUtil.SetButtonText(btnBattle, "挑战");
        }
    }
    void UpdateMenpaiWugongInfo()
    {
        int menpai = PlayerManager.Instance.GetMenpai();
        MenpaiCfg mpcfg = MenpaiProvider.Instance.GetConfById(menpai);
        Text info = CommonGameObject.GetChildComponent<Text>(btnBattle, "info");
        // Level 1 has nothing to challenge, so the battle button is hidden and its info text
        // cleared.
        if (currentMenpaiLevel == 1)
        {
            btnBattle.SetActive(false);
            info.text = "";
        }
        else
        {
            btnBattle.SetActive(true);
            info.text = "挑战成功晋升门派" + StringConst.numInfo[currentMenpaiLevel] + "阶弟子";
        }
        // wugong lists are 0-based by level, so level 1 reads wugong[0].
        List<int> items = mpcfg.wugong[currentMenpaiLevel - 1];
        // Clears the items created for the previous level before rebuilding under the same key.
        destoryAllPerfabItems("items");
        // Shared counter across the per-item callbacks, giving names item1, item2, ... in creation
        // order.
        int index = 0;
        foreach (int id in items)
        {
            GameUtil.InitPrefabItem(wugongContnet, getListItemPerfab("items", wugongPrefab), delegate (GameObject o)
            {
                index++;
                o.name = "item" + index;
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                WugongCfg cfg = WugongProvider.GetInstance().GetConfById(id);
                Text condition = CommonGameObject.GetChildComponent<Text>(o, "condition");
                GameObject status = CommonGameObject.GetChild(o, "status");
                GameObject btn = CommonGameObject.GetChild(o, "btnStudy");
                status.SetActive(false);
                btn.SetActive(false);
                condition.gameObject.SetActive(false);
                // Learned: show status only. Otherwise a browsed level above the player's locks
                // it; else the prerequisite decides.
                if (PlayerManager.Instance.isStudyWugongByWgId(id))
                {
                    status.SetActive(true);
                }
                else
                {
                    if (PlayerManager.Instance.GetMenpaiLevel() < currentMenpaiLevel)
                    {
                        condition.gameObject.SetActive(true);
                        condition.text = string.Format("解锁条件\n门派等级{0}阶", currentMenpaiLevel);
                    }
                    else
                    {
                        // Item1 is a prerequisite id (0 means none) and Item2 the level it must
                        // reach. The study button appears only if that one is learned at Item2 or
                        // higher; otherwise the condition names it.
                        Tuple<int, int> ids_level = PlayerManager.Instance.GetMenpaiWugongPre(id);
                        if (ids_level.Item1 == 0)
                        {
                            btn.SetActive(true);
                            AddButtonClick(btn, go =>
                            {
                                IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiStudyWg, PBUtil.Int(id));
                            });
                        }
                        else
                        {
                            CommonDebugLog.Log(string.Format("  id and level item 1 {0} and item 2 {1} ", ids_level.Item1, ids_level.Item2));
                            PBWugong pb_wg = PlayerManager.Instance.GetWugongByConfId(ids_level.Item1);
                            if (pb_wg != null && pb_wg.Level >= ids_level.Item2)
                            {
                                btn.SetActive(true);
                                AddButtonClick(btn, go =>
                                {
                                    IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiStudyWg, PBUtil.Int(id));
                                });
                            }
                            else
                            {
                                condition.gameObject.SetActive(true);
                                condition.text = string.Format("学习条件\n{0}等级达到{1}级", WugongProvider.Instance.GetNameByConfId(ids_level.Item1), ids_level.Item2);
                            }
                        }


                    }
                }
                // Clicking the item opens the strengthen view for a learned entry, or the book
                // detail for id + 20000 otherwise.
                AddButtonClick(o, gameObject =>
                {
                    PBWugong pb = PlayerManager.Instance.GetWugongByConfId(id);
                    if (pb != null)
                    {
                        IL_UIManager.Instance.ShowView(GameSetting.NameUIWugongStren, true, new object[] { pb });
                    }
                    else
                    {
                        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemBookDetail, true, new object[] { id + 20000, false });
                    }
                });
                CommonDebugLog.Log(string.Format("id is {0} cfg is {1}", id, cfg));
                name.text = cfg.name;
                // Quality 1 is drawn with colorInfo[8]; other qualities index colorInfo directly.
                if (cfg.quality == 1) {

                    name.color = StringConst.colorInfo[8];
                }
                else
                {
                    name.color = StringConst.colorInfo[cfg.quality];
                }
            });
        }
        destoryAllPerfabItems("attrItems");
        // Attribute rows come from the config of the browsed level, one row per attr entry, with
        // the text built from each key and value.
        MenpaiLevelAttrCfg attrcfg = MenpaiLevelAttrProvider.GetInstance().GetConfById(currentMenpaiLevel);
        for (int i = 0; i < attrcfg.attr.Count; i++)
        {
            GameUtil.InitPrefabItem(attrContent, getListItemPerfab("attrItems", attrPrefab), delegate (GameObject o)
            {
                o.GetComponent<Text>().text = GameUtil.getAttrDesc((int)attrcfg.attr[i].key, attrcfg.attr[i].value);

            });
        }
    }

    /// <summary>
    /// Registered in OnShow and run on every update; only tab 2 refreshes its countdown.
    /// </summary>
    void OnUpdate()
    {
        switch (currentType)
        {
            case 2:
                UpdateDiscountRemainTime();
                break;

        }
    }

    void UpdateDiscountRemainTime()
    {
        // Writes the countdown to the next discount recovery and rewrites the discount count.
        CommonGameObject.GetChildComponent<Text>(objs[2], "count1/time").text = GameUtil.GetCooldownDesc(PlayerManager.Instance.MpDiscountRecoveryTime);
        CommonGameObject.GetChildComponent<Text>(objs[2], "count1/Text").text = string.Format("半价修炼次数：{0}", PlayerManager.Instance.MpDiscountTimes);
    }

    void OnMenpaiXiulian(ClientEvent e)
    {
        // Keeps the selected type after the server confirms, instead of returning to type 0.
        UpdateMenpaiMasterInfo(menpaiMasterType);
    }

    public override void OnShow()
    {
        RegisterUpdate(OnUpdate);
        // The title is indexed by the player's GetMenpai value.
        menpaiText.text = StringConst.jobName[PlayerManager.Instance.GetMenpai()];
        // args[0] must be an int tab index; it goes through the same gate as a tab click.
        if (args != null && args.Length > 0)
        {
            OnMenpaiTabClick(null, (int)args[0]);
        }
        else
        {
            OnMenpaiTabClick(null, 0);
        }

        // Each event maps to the refresh for its tab.
        RegisterEvent(GameEventID.GEMenpaiLevelUp, UpdateMenpaiXiuxianInfo);
        RegisterEvent(GameEventID.GEWugongStudyMenpai, OnWugognStudy);
        RegisterEvent(GameEventID.GEOfflineInfo, OnMenpaiPvpInfo);
        RegisterEvent(GameEventID.GEMenpaiXiulian, OnMenpaiXiulian);
        RegisterEvent(GameEventID.GEBuyMenpaiPvpTimes, UpdateMenpaiPvpTimes);
        // Registers hint markers on the tab 1 and tab 2 buttons; the parameters are this panel,
        // the target object and an array holding a key and two floats.
        ClientEvent evt1 = ClientEventManager.Instance.AddEvent(GameEventID.GERegisterHotTips);
        evt1.AddParameter(this);
        evt1.AddParameter(btns[1].gameObject);
        evt1.AddParameter(new object[] { StringKey.MENPAI_PVP_TIPS, 0f, 0f });

        ClientEvent evt2 = ClientEventManager.Instance.AddEvent(GameEventID.GERegisterHotTips);
        evt2.AddParameter(this);
        evt2.AddParameter(btns[2].gameObject);
        evt2.AddParameter(new object[] { StringKey.MENPAI_XIULIAN_TIPS, 0f, 0f });

        // Lock state checks for tabs 1..3 use ids 12..14, matching 11 + index in OnMenpaiTabClick.
        ClientEvent evt3 = ClientEventManager.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        evt3.AddParameter(btns[1].gameObject);
        evt3.AddParameter(12);
		evt3.AddParameter(false);
        evt3.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent evt4 = ClientEventManager.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        evt4.AddParameter(btns[2].gameObject);
        evt4.AddParameter(13);
		evt4.AddParameter(false);
        evt4.AddParameter(new object[] { 0.6f, 0.6f });


        ClientEvent evt5 = ClientEventManager.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        evt5.AddParameter(btns[3].gameObject);
        evt5.AddParameter(14);
		evt5.AddParameter(false);
        evt5.AddParameter(new object[] { 0.6f, 0.6f });
    }

    public override void OnClose()
    {
        // The -1 values stop OnUpdate's tab 2 refresh, and OnShow sets real values again through
        // the tab click.
        currentMenpaiLevel = -1;
        menpaiMasterType = -1;
        currentType = -1;
        base.OnClose();
    }
}
