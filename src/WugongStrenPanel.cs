/*
 * Shows the strengthening screen for one wugong (martial art): its name, type, attributes, power
 * and cost, its effect entries, and the controls for levelling up and breaking through. OnStart
 * looks up the widgets once and wires the buttons. OnShow reloads the wugong by entity id, fills
 * every section and registers red-dot hints on five buttons. The level-up and break buttons only
 * send requests to the server. The panel is redrawn when the level-up and break events come back,
 * again after reloading the wugong from PlayerManager, so the shown data always follows the
 * server's reply.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Protobuf;
using view;

/// <summary>
/// Every Update method reads the shared wugong field, so that field must be loaded before any of
/// them runs.
/// </summary>
public class WugongStrenPanel : PanelBase {
    GameObject content;
    GameObject prefab;
    // 武功描述
    Text descText;

    // 武功名字
    Text nameText;

    // 武功类型
    Text typeText;

    // 属性描述
    Text attrText;

    // 当前武功
    PBWugong wugong;

    // 当前持有
    Text currentCountText;

    // 下级花费
    Text nextTenNeedText;
    Text nextOneNeedText;

    // 武功等级按钮
    Button btnOne;
    Button btnTen;

    // 武功突破按钮
    Button btnBreak;

    // 武功突破花费
    GameObject breakCost1;
    GameObject breakCost2;

    // 突破等级要求
    Text breakNeedLevelText;

    // 按钮
    GameObject btnContent;
    GameObject btnPrefab;

    public override void OnStart () {
        content = CommonGameObject.GetChild (rootObj, "content/desc");
        prefab = CommonGameObject.GetChild (content, "item");

        descText = CommonGameObject.GetChildComponent<Text> (rootObj, "content/head/desc");

        nameText = CommonGameObject.GetChildComponent<Text> (rootObj, "content/head/name");

        attrText = CommonGameObject.GetChildComponent<Text> (rootObj, "content/attr/attr");

        typeText = CommonGameObject.GetChildComponent<Text> (rootObj, "content/head/type/Text");

        var levelup = CommonGameObject.GetChild (rootObj, "content/lv/Image");
        var breakGo = CommonGameObject.GetChild (rootObj, "content/break/Image");

        currentCountText = CommonGameObject.GetChildComponent<Text> (levelup, "current");
        nextOneNeedText = CommonGameObject.GetChildComponent<Text> (levelup, "next");
        nextTenNeedText = CommonGameObject.GetChildComponent<Text> (levelup, "next10");

        btnOne = CommonGameObject.GetChildComponent<Button> (levelup, "btn1");
        btnTen = CommonGameObject.GetChildComponent<Button> (levelup, "btn10");

        btnBreak = CommonGameObject.GetChildComponent<Button> (breakGo, "btnBreak");

        breakCost1 = CommonGameObject.GetChild (breakGo, "cost1");
        breakCost2 = CommonGameObject.GetChild (breakGo, "cost2");

        breakNeedLevelText = CommonGameObject.GetChildComponent<Text> (breakGo, "need");

        btnContent = CommonGameObject.GetChild (rootObj, "content/bottom/btns");
        btnPrefab = CommonGameObject.GetChild (btnContent, "btnFunc");

        // The int passed to OnLevelUpClick picks the mode: 1 asks for one level, and 2 asks for up
        // to ten.
        AddButtonClick<int> (btnOne, OnLevelUpClick, 1);
        AddButtonClick<int> (btnTen, OnLevelUpClick, 2);

        AddButtonClick (btnBreak, OnBreakButtonClick);
        AddBackButtonClick ();
    }

    void OnBreakButtonClick (GameObject go) {
        // A break is refused locally when the wugong config is missing or max_break is already
        // reached. Otherwise only the entity id is sent, and the server decides the outcome.
        var wugongConf = Singleton<WugongProvider>.Instance.GetConfById (wugong.ConfId);
        if (wugongConf == null)
            return;

        if (wugong.BreakLevel >= wugongConf.max_break) {
            GameUtil.ShowUIMessage ("已达到最高突破等级！");
            return;
        }

        Singleton<IL_NetManager>.Instance.SendMessage2Server (RequestCode.WugongBreak, PBUtil.Long (wugong.EntityId));
    }
    /// <summary>
    /// Builds the level-up request as a pair of the number of levels and the entity id.
    /// </summary>
    void OnLevelUpClick (GameObject go, int type) {
        int count = 1;
        if (type == 2) {
            // Levels left under the current break cap. For example, cap 40 and level 35 gives 5,
            // so the ten-level button asks for 5. The buttons are only enabled when this is above
            // 0.
            int leftCount = GameUtil.GetMaxLevelByBreakLevel (wugong.BreakLevel) - wugong.Level;
            count = Mathf.Min (10, leftCount);
        }
        Singleton<IL_NetManager>.Instance.SendMessage2Server (RequestCode.WugongLvUp, PBUtil.PairIntLong (count, wugong.EntityId));
    }

    // 显示界面的时候刷新武功数据
    public override void OnShow () {
        // args[0] is only used for its EntityId. The PlayerManager copy is what the panel reads
        // and refreshes afterwards.
        wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId (((PBWugong) args[0]).EntityId);
        // UpdateWugongEffect writes config power and cost into descText, then UpdateAttrText
        // overwrites them with the player's computed values. Swapping these two calls would leave
        // the base values on screen.
        UpdateWugongEffect ();
        UpdateAttrText ();
        UpdateLevelUpCost ();
        UpdateBreakInfo ();
        UpdateFuncButton ();
        // Runs after the effect items are created, so their sizes are applied before the first
        // layout pass.
        ForceRebuildContentSize ();
        RegisterEvent (GameEventID.GEWugongLevelUp, OnWugognLevelUp);
        RegisterEvent (GameEventID.GEWugongBreak, OnWugongBreak);
        // Each hint event carries this panel, the target object, a hint key, two float values and
        // the entity id, so the hint is tied to this wugong.
        ClientEvent levelBtn1 = Singleton<ClientEventManager>.Instance.AddEvent (GameEventID.GERegisterHotTips);
        levelBtn1.AddParameter (this);
        levelBtn1.AddParameter (btnOne.gameObject /*要添加红点的对象*/ );
        levelBtn1.AddParameter (StringKey.WUGONG_ONE_LV_TIPS /*红点id*/, 0f, 0f);
        levelBtn1.AddParameter (wugong.EntityId);

        ClientEvent levelBtn10 = Singleton<ClientEventManager>.Instance.AddEvent (GameEventID.GERegisterHotTips);
        levelBtn10.AddParameter (this);
        levelBtn10.AddParameter (btnTen.gameObject /*要添加红点的对象*/ );
        levelBtn10.AddParameter (StringKey.WUGONG_ONE_LV10_TIPS /*红点id*/, 0f, 0f);
        levelBtn10.AddParameter (wugong.EntityId);

        ClientEvent breakBtn = Singleton<ClientEventManager>.Instance.AddEvent (GameEventID.GERegisterHotTips);
        breakBtn.AddParameter (this);
        breakBtn.AddParameter (btnBreak.gameObject /*要添加红点的对象*/ );
        breakBtn.AddParameter (StringKey.WUGONG_ONE_TUPO_TIPS /*红点id*/, 0f, 0f);
        breakBtn.AddParameter (wugong.EntityId);

        ClientEvent zhaoshiBtn = Singleton<ClientEventManager>.Instance.AddEvent (GameEventID.GERegisterHotTips);
        zhaoshiBtn.AddParameter (this);
        // getListItems("btnItem") is indexed here, which relies on UpdateFuncButton having already
        // created the 招式 and 境界 buttons in that order.
        zhaoshiBtn.AddParameter (getListItems ("btnItem") [0] /*要添加红点的对象*/ );
        zhaoshiBtn.AddParameter (StringKey.WUGONG_ONE_ZS_TIPS /*红点id*/, 0f, 0f);
        zhaoshiBtn.AddParameter (wugong.EntityId);

        ClientEvent jingJieBtn = Singleton<ClientEventManager>.Instance.AddEvent (GameEventID.GERegisterHotTips);
        jingJieBtn.AddParameter (this);
        jingJieBtn.AddParameter (getListItems ("btnItem") [1] /*要添加红点的对象*/ );
        jingJieBtn.AddParameter (StringKey.WUGONG_ONE_JJ_TIPS /*红点id*/, 0f, 0f);
        jingJieBtn.AddParameter (wugong.EntityId);

    }
    /// <summary>
    /// A break changes the level cap and the break costs but not the effect texts, so only
    /// attributes, level cost and break info are redrawn.
    /// </summary>
    void OnWugongBreak (ClientEvent e) {
        wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId (wugong.EntityId);
        UpdateAttrText ();
        UpdateLevelUpCost ();
        UpdateBreakInfo ();
    }
    void UpdateFuncButton () {
        // The function buttons are rebuilt on each show, so repeated shows do not stack
        // duplicates.
        destoryAllPerfabItems ("btnItem");
        AddFuncButton ("招式", OnBookZhaoshiClick);
        AddFuncButton ("境界", OnBookJingjieClick);
    }
    void OnBookZhaoshiClick (GameObject go) {
        // 招式 opens its view with the entity id, while 境界 below passes the whole wugong object.
        Singleton<IL_UIManager>.Instance.ShowView (GameSetting.NameUIWgZsStrenView, true, wugong.EntityId);
    }
    void OnBookJingjieClick (GameObject o) {
        Singleton<IL_UIManager>.Instance.ShowView (GameSetting.NameUIWugongJingjie, true, wugong);
    }
    /// <summary>
    /// Unlike a break, a level-up also refreshes the effect descriptions, because they are computed
    /// from the level.
    /// </summary>
    void OnWugognLevelUp (ClientEvent e) {
        wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId (wugong.EntityId);
        UpdateAttrText ();
        UpdateLevelUpCost ();
        UpdateBreakInfo ();
        FreshEffectDesc ();
    }
    void AddFuncButton (string name, Action<GameObject> btnAction) {
        // Takes an instance from the "btnItem" pool (or the btnPrefab template) under btnContent,
        // then sets its label and click handler.
        GameUtil.InitPrefabItem (btnContent, getListItemPerfab ("btnItem", btnPrefab), (o) => {
            GameUtil.SetButtonText (o, name);
            AddButtonClick (o, btnAction);
        });
    }
    /// <summary>
    /// Looks up the config for the current break level. When it is missing, the whole break section
    /// keeps its old content.
    /// </summary>
    void UpdateBreakInfo () {
        var breakConf = Singleton<WgBreakProvider>.Instance.GetConfById (wugong.BreakLevel);
        if (breakConf == null) {
            CommonDebugLog.Log (" current conf is null and break level is " + wugong.BreakLevel);
            return;
        }

        // A break is only possible once the level has reached the current break's max_level. For
        // example, max_level 40 with level 39 disables the button, and level 40 enables it.
        if (wugong.Level < breakConf.max_level) {
            btnBreak.interactable = false;
        } else {
            btnBreak.interactable = true;
        }

        this.breakNeedLevelText.text = string.Format ("需求：LV.{0}", breakConf.max_level);
        var cost1 = CommonGameObject.GetChildComponent<Text> (breakCost1, "name");
        var cost1Count = CommonGameObject.GetChildComponent<Text> (breakCost1, "count");
        cost1.text = Singleton<ItemProvider>.Instance.GetConfById (ItemConst.Tupodan).name;
        cost1.color = StringConst.colorInfo[Singleton<ItemProvider>.Instance.GetConfById (ItemConst.Tupodan).quality];
        // Shown as held/needed. For example, 3 held with cost_1 of 5 shows "3/5" in red, and 5 or
        // more shows it in white.
        cost1Count.text = Singleton<PlayerManager>.Instance.GetItemCountById (ItemConst.Tupodan) + "/" + breakConf.cost_1;
        if (breakConf.cost_1 > Singleton<PlayerManager>.Instance.GetItemCountById (ItemConst.Tupodan)) {
            cost1Count.color = Color.red;
        } else {
            cost1Count.color = Color.white;
        }

        // The second material row only appears when this break level has a positive cost_2. With
        // zero it is hidden and its texts are left unchanged.
        if (breakConf.cost_2 > 0) {
            breakCost2.SetActive (true);
            var cost2 = CommonGameObject.GetChildComponent<Text> (breakCost2, "name");
            var cost2Count = CommonGameObject.GetChildComponent<Text> (breakCost2, "count");
            cost2.text = Singleton<ItemProvider>.Instance.GetConfById (ItemConst.TupodanHigh).name;
            cost2.color = StringConst.colorInfo[Singleton<ItemProvider>.Instance.GetConfById (ItemConst.TupodanHigh).quality];
            cost2Count.text = Singleton<PlayerManager>.Instance.GetItemCountById (ItemConst.TupodanHigh) + "/" + breakConf.cost_2;
            if (breakConf.cost_2 > Singleton<PlayerManager>.Instance.GetItemCountById (ItemConst.TupodanHigh)) {
                cost2Count.color = Color.red;
            } else {
                cost2Count.color = Color.white;
            }
        } else {
            breakCost2.SetActive (false);
        }
    }
    /// <summary>
    /// leftCount is how many levels remain under the current break's level cap.
    /// </summary>
    void UpdateLevelUpCost () {
        int leftCount = GameUtil.GetMaxLevelByBreakLevel (wugong.BreakLevel) - wugong.Level;
        var wugongConf = Singleton<WugongProvider>.Instance.GetConfById (wugong.ConfId);
        // Item 103's config name is used as the label of the spent resource. The held amount on
        // the last line is read from CurrencyType.XUEXIDIAN.
        nextOneNeedText.text = "下级需要：" + Singleton<ItemProvider>.Instance.GetConfById (103).name + "x" + Singleton<WugongStrenCostProvider>.Instance.GetStrenNeedStudyPoint (wugong.Level, wugongConf.quality, 1);
        // With no level left, both buttons are disabled. The ten-level row still shows
        // the label and the cost of ten levels.
        if (leftCount > 0) {
            btnTen.interactable = true;
            btnOne.interactable = true;
            // For example, cap 40 at level 35 gives count 5, so the button label and the cost both
            // use 5 levels instead of 10.
            int count = Mathf.Min (10, leftCount);
            GameUtil.SetButtonText (btnTen, "升" + StringConst.numInfo[count] + "级");
            nextTenNeedText.text = StringConst.numInfo[count] + "级需要：" + Singleton<ItemProvider>.Instance.GetConfById (103).name + "x" + Singleton<WugongStrenCostProvider>.Instance.GetStrenNeedStudyPoint (wugong.Level, wugongConf.quality, count);
        } else {
            btnOne.interactable = false;
            btnTen.interactable = false;
            GameUtil.SetButtonText (btnTen, "升10级");
            nextTenNeedText.text = string.Format ("{0}级需要：", 10) + Singleton<ItemProvider>.Instance.GetConfById (103).name + "x" + Singleton<WugongStrenCostProvider>.Instance.GetStrenNeedStudyPoint (wugong.Level, wugongConf.quality, 10);
        }
        currentCountText.text = "当前持有：" + Singleton<ItemProvider>.Instance.GetConfById (103).name + "x" + Singleton<PlayerManager>.Instance.GetItemCountById (CurrencyType.XUEXIDIAN);
    }
    void UpdateAttrText () {
        WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById (wugong.ConfId);
        if (conf == null) {
            return;
        }
        // 名字不需要添加引号
        if (conf.quality == 1) {
            GameUtil.FreshItemNameWithQuality (nameText, string.Format ("{0}(Lv{1})", conf.name, wugong.Level), 8);
        } else {
            GameUtil.FreshItemNameWithQuality (nameText, string.Format ("{0}(Lv{1})", conf.name, wugong.Level), conf.quality);
        }
        // conf.type is used directly as an index into wugongTypeInfos.
        typeText.text = StringConst.wugongTypeInfos[(int) conf.type];
        // 玩家武功修正后的属性

        List<AttributeKV> list = GameUtil.GetWugongAttrs (wugong);
        attrText.text = GameUtil.getAttrDescByList (list);

        int weili = GameUtil.GetWugongWeiLi (wugong);
        int cost = GameUtil.GetWugongCost (wugong);
        descText.text = string.Format ("威力：{0} \n消耗：{1}", weili, cost);
    }
    void UpdateWugongEffect () {
        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById (wugong.ConfId);
        // Clears the old effect items before adding up to three new ones, in the fixed order 出招,
        // 上阵, 组合. Each entry is added only when its config field has content.
        destoryAllPerfabItems ("effectItem");

        if (cfg.zhao_effect.Count > 0) {
            AddDescItem ("出招效果", EffectType.CHUZHAO);
        }
        if (cfg.formation_effect != 0) {
            AddDescItem ("上阵效果", EffectType.ZHEN);
        }
        if (cfg.composite_effect.Count > 0) {
            AddDescItem ("组合效果", EffectType.COMPOSITE);
        }
        descText.text = string.Format ("威力：{0} \n消耗：{1}", cfg.power, cfg.cost_nei);

    }

    // 破决调整的解决方案 
    void ForceRebuildContentSize () {
        // Forces an immediate rebuild of every ContentSizeFitter under content, so items created
        // this frame report their real size.
        foreach (var item in content.GetComponentsInChildren<ContentSizeFitter> ()) {
            LayoutRebuilder.ForceRebuildLayoutImmediate (item.GetComponent<RectTransform> ());
        }
    }
    /// <summary>
    /// Stores the effect type in the item's name as an integer string. FreshEffectDesc later parses
    /// it back to know which description to regenerate.
    /// </summary>
    void AddDescItem (string title, EffectType type) {
        GameUtil.InitPrefabItem (content, getListItemPerfab ("effectItem", prefab), (o) => {
            var titleText = CommonGameObject.GetChildComponent<Text> (o, "title/Text");
            var descText = CommonGameObject.GetChildComponent<Text> (o, "desc");
            titleText.text = title;
            descText.text = GameUtil.GetEffectDesc (type, wugong.ConfId, wugong.Level);
            o.name = ((int) type) + "";
        });
    }
    //刷新属性
    void FreshEffectDesc () {
        // Updates the existing items in place instead of rebuilding them, using the wugong-based
        // GetEffectDesc overload for the new level.
        for (int i = 0; i < getListItems ("effectItem").Count; i++) {
            var item = getListItems ("effectItem") [i];
            var descText = CommonGameObject.GetChildComponent<Text> (item, "desc");
            var type = (EffectType) int.Parse (item.name);
            var desc = GameUtil.GetEffectDesc (wugong, type);
            descText.text = desc;
        }
    }
}
