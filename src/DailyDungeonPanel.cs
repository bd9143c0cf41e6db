/*
 * Lists the daily dungeon stages for one of four types, chosen by tab, and shows the remaining
 * challenge count for that type. Tab index i selects the configs with type i + 1, sorted by level.
 * currentIndex keeps i, and the buy code and count text use it to index DailyBuyTimes and
 * DailyTimes. Buying extra attempts checks the VIP daily_buy cap and asks for confirmation before
 * it sends DailyBuy; a battle button sends its stage id. The GEDungeonDailyTimesChange event
 * rewrites only the count text for the current tab.
 */
using Protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class DailyDungeonPanel : PanelBase
{

    GameObject content;
    GameObject prefab;
    int currentIndex = 0;
    Text timesText;
    Button btnAddTimes;
    Button[] btns = new Button[4];
    public override void OnStart()
    {
        for (int i = 0; i < 4; i++)
        {
            btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, string.Format("content/btns/btn{0}", i + 1));
            this.AddButtonClick(btns[i], OnDailyDungeonTypeClick, i);
        }
        timesText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/remainTimes");
        btnAddTimes = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btnAdd");
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        AddButtonClick(btnAddTimes, OnAddTimesClick);
        AddBackButtonClick();
        
    }

    void OnAddTimesClick(GameObject go)
    {
        // Purchases are blocked once this type's buy count reaches the daily_buy value of the
        // player's VIP level. For example, 2 buys against a cap of 2 is refused.
        if(Singleton<DungeonManager>.Instance.DailyBuyTimes[currentIndex] >= Singleton<VipProvider>.Instance .GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).daily_buy)
        {
            GameUtil.ShowUIMessage("已达到当前购买次数上限，请提升VIP等级");
            return;
        }
        // The request is sent only when the prompt reports true.
        System.Action<bool> callback = e => {
            if(e)
            {
                // currentIndex is read when the callback runs, not when the prompt was opened.
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DailyBuy, PBUtil.Int(currentIndex));
            }
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "购买次数", string.Format("是够花费<size=25><b><color=green>{0}</color></b></size>元宝购买挑战次数?", Singleton<SystemProvider>.Instance.GetDailyDungeonBuyTimesCost(currentIndex)), false, callback }, null);
    }

    void OnDailyDungeonTypeClick(GameObject go, int index)
    {
        GameUtil.SetTabStatus(btns, index);
        currentIndex = index;
        List<DailyDungeonCfg> list = Singleton<DailyDungeonProvider>.Instance.GetConfListByCondition(e => e.type == (index + 1));
        GameUtil.SortByFunction(list, e => e.level);
        destoryAllPerfabItems("items");
        list.ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
             {
                 Button btn = CommonGameObject.GetChildComponent<Button>(o, "btnBattle");
                 Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                 Text reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
                 Text lockInfo = CommonGameObject.GetChildComponent<Text>(o, "open");
                 // The stage label indexes numInfo by level, so every level must fall within that
                 // array.
                 name.text = "第" + StringConst.numInfo[e.level] + "关";
                 LevelCfg lcfg = Singleton<LevelProvider>.Instance.GetConfById(e.need_level);
                 // A locked stage shows the unlock description from the config of the required
                 // level and disables its battle button. An unlocked stage hides the lock text.
                 if(Singleton<PlayerManager>.Instance.GetLevel() < e.need_level)
                 {
                     lockInfo.text = lcfg.desc + "开启";
                     btn.interactable = false;
                 }
                 else
                 {
                     lockInfo.gameObject.SetActive(false);
                 }
                
                 reward.text = "奖励：" + GameUtil.GetItemDescByTableWithColor(e.reward, 1);
                 // Each button carries its own stage config, so a click sends that stage's id.
                 this.AddButtonClick(btn, OnDailyDungeonBattleClick, e);
             });
        });
        // DailyTimes is indexed by tab index 0 to 3, not by the type value 1 to 4.
        timesText.text = string.Format("剩余挑战次数：{0}", Singleton<DungeonManager>.Instance.DailyTimes[index]);
    }


    void OnDailyDungeonBattleClick(GameObject go, DailyDungeonCfg conf)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DailyDungeonBattle, PBUtil.Int( conf.id));
    }

    public override void OnShow()
    {
        OnDailyDungeonTypeClick(null, 0);
        RegisterEvent(GameEventID.GEDungeonDailyTimesChange, OnTimesChange);
    }


    void OnTimesChange(ClientEvent e)
    {
        timesText.text = string.Format("剩余挑战次数：{0}", Singleton<DungeonManager>.Instance.DailyTimes[currentIndex]);
    }
}
