/*
 * Speeds up a reading (研读) task whose id arrives in args[0], and offers two paid actions. 完成
 * finishes the task for a cost based on the remaining time, and 加速 shortens it by one hour at a
 * fixed cost. Each action checks a daily limit from SystemProvider and the player's 元宝 before a
 * confirm prompt. The request is sent only after the player confirms.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using view;

public class YanduSpeedPanel : PanelBase {
    GameObject btnOk;
    GameObject btnSure;
    public override void OnStart () {
        btnOk = CommonGameObject.GetChild (rootObj, "content/btnOK");
        btnSure = CommonGameObject.GetChild (rootObj, "content/btnSure");
        AddButtonClick (btnOk, BtnOkClick);
        AddButtonClick (btnSure, BtnSureClick);
        AddBackButtonClick ();
    }

    public override void OnShow () {
    }
    void BtnOkClick (GameObject go) {
        // Confirming sends the task id with flag 0 (finish) and closes this panel.
        Action<bool> promptAction = (e) => {
            if (e) {
                Singleton<IL_NetManager>.Instance.SendMessage2Server (RequestCode.DianJiYanduSpeed, PBUtil.Pair ((int) args[0], 0));
                Singleton<IL_UIManager>.Instance.ShowView (GameSetting.NameUIDjYanduSpeed, false);
            }
        };
        // Index 1 of the daily times info is the finish limit. Index 0 is used by the speed-up
        // button below.
        if (Singleton<DianjiManager>.Instance.YanduCompleteTimes >= Singleton<SystemProvider>.Instance.GetYanduSpeedTimesInfo()[1]) {
            GameUtil.ShowUIMessage ("今日完成次数不足！");
            return;
        }
        // The cost is the config time minus GetDianjiTime, divided by 60, times the per-unit rate,
        // then truncated to int. For example, 600 left at a rate of 2 costs 20.
        int cost = (int)((Singleton<DianjiDetailProvider>.Instance.GetConfById((int)args[0]).time - Singleton<DianjiManager>.Instance.GetDianjiTime((int)args[0])) / 60 * Singleton<SystemProvider>.Instance.GetYanduSpeedCost());
        if (cost > Singleton<PlayerManager>.Instance.GetItemCountById (CurrencyType.YUANBAO)) {
            // Item 102's config name is used as the currency name in the shortage message.
            GameUtil.ShowUIMessage (string.Format ("{0}不足！需要<color=red>{1}</color>", Singleton<ItemProvider>.Instance.GetConfById (102).name, cost));
            return;
        }
        Singleton<IL_UIManager>.Instance.ShowView (GameSetting.NameUIPrompt, true, "完成研读", string.Format ("是否花费<size=25><b><color=green>{0}</color></b></size>元宝直接完成本次研读？", cost), false, promptAction);
    }
    void BtnSureClick (GameObject go) {
        // Confirming sends the task id with flag 1 (one-hour speed-up). This panel stays open.
        Action<bool> promptAction = (e) => {
            if (e) {
                Singleton<IL_NetManager>.Instance.SendMessage2Server (RequestCode.DianJiYanduSpeed, PBUtil.Pair ((int) args[0], 1));
            }
        };
        if (Singleton<DianjiManager>.Instance.YanduSpeedTimes >= Singleton<SystemProvider>.Instance.GetYanduSpeedTimesInfo()[0]) {
            GameUtil.ShowUIMessage ("今日加速次数不足！");
            return;
        }
        var conf = Singleton<DianjiDetailProvider>.Instance.GetConfById ((int) args[0]);
        int hours = 1;
        // One hour is costed as 60 units at the same rate, so a rate of 2 costs 120.
        int cost = (int)(60 * Singleton<SystemProvider>.Instance.GetYanduSpeedCost());
        if (cost > Singleton<PlayerManager>.Instance.GetItemCountById (CurrencyType.YUANBAO)) {
            GameUtil.ShowUIMessage (string.Format ("{0}不足！需要<color=red>{1}</color>", Singleton<ItemProvider>.Instance.GetConfById (102).name, cost));
            return;
        }
        Singleton<IL_UIManager>.Instance.ShowView (GameSetting.NameUIPrompt, true, "加速研读", string.Format ("是否花费<size=25><b><color=green>{0}</color></b></size>元宝加速研读{1}小时？", cost, hours), false, promptAction);

    }

}
