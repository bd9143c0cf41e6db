/*
 * Shows the stages of a four-tab dungeon, lets the player buy extra challenge attempts, and sends
 * battle or sweep requests for a stage. OnStart wires the tab, shop, buy and back buttons and
 * subscribes to two game events; OnShow then opens tab 0. A tab click filters the stage configs by
 * type, orders them by level and rebuilds the list rows. The level-change event rebuilds the tab
 * in `currentIndex`, and the times-change event refreshes only the remaining-attempts label.
 */
using System;
using Protobuf;
using UnityEngine;
using view;
using DG.Tweening;
using UnityEngine.UI;
using Random = System.Random;
using Object = System.Object;

public class WgDungeonPanel : PanelBase
{


    private GameObject content;
    private GameObject prefab;
    
    private Text challgeTimes;

    private GameObject btnAdd;
    
    /// <summary>
    /// Tab buttons. Array index i selects stage type i + 1 in OnWgDungeonTypeClick.
    /// </summary>
    private Button[] btns = new Button[4];
    
    /// <summary>
    /// Last opened tab, kept so OnUpdateDungeonInfo rebuilds the same list after a level change.
    /// </summary>
    private int currentIndex;

    public override void OnStart()
    {
	    for (int i = 0; i < 4; i++)
	    {
		    // Child names are 1-based, so index 0 binds "btn1" and index 3 binds "btn4".
		    btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btns/btn" + (i+1));
		    AddButtonClick<int>(btns[i], OnWgDungeonTypeClick, i);
	    }

	    content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");

	    // Template row under the list content that each stage row is created from.
	    prefab = CommonGameObject.GetChild(content, "item");

	    var btnShop = CommonGameObject.GetChild(rootObj, "content/btnShop");
	    
	    
	    challgeTimes = CommonGameObject.GetChildComponent<Text>(rootObj, "content/challgeTimes");

	    btnAdd = CommonGameObject.GetChild(rootObj, "content/btnAdd");

	    
	    AddButtonClick(btnShop, o =>
	    {
		    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.WUGONG }, null);
	    });
	    AddButtonClick(btnAdd, OnBtnAddClick);
	    AddBackButtonClick();
	    
	    
	    // Both subscriptions are made once, in OnStart, and outlive each show.
	    RegisterEvent(GameEventID.GEWgDungeonLevelChange, OnUpdateDungeonInfo);
	    RegisterEvent(GameEventID.GEWgDungeonTimesChange, OnUpdateDungeonTimes);
    }

    private void OnBtnAddClick(GameObject go)
    {
	    // The buy count so far is checked against `wg_daily_buy` for the player's current VIP
	    // level. For example, with a limit of 2 and 2 buys made, only the limit message is shown
	    // and no prompt opens.
	    if (Singleton<DungeonManager>.Instance.WgDungeonBuyTimes >=
	        Singleton<VipProvider>.Instance
		        .GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).wg_daily_buy)
	    {
		    var str = "已达到当前购买次数上限，请提升VIP等级";
		    GameUtil.ShowUIMessage(str);
		    return;
	    }
	    // The buy request goes to the server only when the prompt's callback reports confirmation.
	    Action<bool> callBack = (ok) =>
	    {
		    if (ok)
		    {
			    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WgDungeonBuy, null);
		    }
	    };

	    // The prompt text embeds the price from SystemProvider.GetWgDungeonBuyTimesCost.
	    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "购买次数",
		    String.Format("是够花费<size=25><b><color=green>{0}</color></b></size>元宝购买挑战次数?",
			    Singleton<SystemProvider>.Instance.GetWgDungeonBuyTimesCost()), false, callBack }, null);
    }


    private void OnWgDungeonTypeClick(GameObject go, int index)
    {
	    GameUtil.SetTabStatus(btns,index);
	    // The handler ignores its event argument, so passing null only refreshes the attempts
	    // label.
	    OnUpdateDungeonTimes(null);
	    currentIndex = index;
	    // Tab index maps to stage type index + 1, so tab 0 lists type 1 stages.
	    var list = Singleton<WuxueDungeonProvider>.Instance.GetConfListByCondition(e => e.type == index + 1);
	    GameUtil.SortByFunction(list, e => e.level);
	   
	    // Rows created under the "items" key are destroyed before new ones are added, so switching
	    // tabs does not stack rows.
	    destoryAllPerfabItems("items");
	    
	    list.ForEach((e) =>
	    {
		    GameUtil.InitPrefabItem(content, getListItemPerfab("items",prefab),  o =>
		    {
			    // Each row is named after its stage config id.
			    o.name = e.id + "";
			    var level = CommonGameObject.GetChildComponent<Text>(o, "level");
			    var reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
			    var battle = CommonGameObject.GetChildComponent<Button>(o, "btnBattle");
			    // The level number indexes StringConst.numInfo, so a stage level must fall inside
			    // that array.
			    level.text = "第" + StringConst.numInfo[e.level] + "关";
			    // Enabled by default. Only the locked branch below turns the button off.
			    battle.interactable = true;
			    // A passed stage shows its repeat reward, and its button sweeps instead of
			    // challenging.
			    if (Singleton<DungeonManager>.Instance.GetWgDungeonIsPassById(e.id))
			    {
				    reward.text = "通关奖励：" + GameUtil.GetItemDescByTableWithColor(e.reward, 1);
				    GameUtil.SetButtonText(battle, "扫荡");
			    }
			    else
			    {
				    // A stage unlocks at level 1 or when the config id just below it is passed.
				    // For example, id 1003 opens once 1002 is cleared, so stage ids of one type
				    // must run consecutively.
				    if (e.level == 1 || Singleton<DungeonManager>.Instance.GetWgDungeonIsPassById(e.id - 1))
				    {
					    reward.text = "首次通关奖励：" + GameUtil.GetItemDescByTableWithColor(e.first_reward, 1);
				    }
				    else
				    {
					    level.text += "<size=20><color=red>(通关上一关卡解锁)</color></size>";
					    reward.text = "首次通关奖励：" + GameUtil.GetItemDescByTableWithColor(e.first_reward, 1);
					    battle.interactable = false;
				    }
					GameUtil.SetButtonText(battle, "挑战");
			    }
			    // The row's config travels with the click, so the handler knows which stage was
			    // pressed.
			    AddButtonClick<WuxueDungeonCfg>(battle, OnDailyDungeonBattleClick, e);
		    });
	    });
    }

    

    private void OnDailyDungeonBattleClick(GameObject go, WuxueDungeonCfg conf)
    {
	    // The same pass check used for the row label decides the request: passed stages send a
	    // sweep, others a battle, both carrying the stage id.
	    if (Singleton<DungeonManager>.Instance.GetWgDungeonIsPassById(conf.id))
	    {
		    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WgDungeonSweep, PBUtil.Int(conf.id));
	    }
	    else
	    {
		    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WgDungeonBattle, PBUtil.Int(conf.id));
	    }
    }


    public override void OnShow()
    {
        // Every show starts again on the first tab.
        OnWgDungeonTypeClick(null,0);
    }


    private void OnUpdateDungeonInfo(ClientEvent e)
    {
	    // Rebuilds the open tab so pass, lock and button states reflect the new progress.
	    OnWgDungeonTypeClick(null,currentIndex);
    }
    
    private void OnUpdateDungeonTimes(ClientEvent e)
    {
	    challgeTimes.text = "剩余挑战次数：" + Singleton<DungeonManager>.Instance.WgDungeonTimes;
    }
}
