/*
 * Drives the main tower screen, where five fixed slots show a window of floors around the player's
 * current floor. The current floor is open to attack and lower floors are marked done. updateInfo
 * reads the tower state from DungeonManager and the floor configs from TowerLayerProvider, and it
 * reruns on show and on every GETowerChange event. The rush and reset buttons check the cached
 * tower state locally and only then send TowerRush or TowerReset, with reset behind a cost prompt;
 * the challenge button opens the tower leader panel.
 */
using System;
using System.Collections.Generic;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class TowerPanel : PanelBase
{
    public override void OnStart()
    {
        maxLayerText = CommonGameObject.GetChildComponent<Text>(rootObj, "tower/history");
        info = CommonGameObject.GetChild(rootObj, "tower/list/info");
        rewardText = CommonGameObject.GetChildComponent<Text>(info, "reward");
        // items has a fixed length of 5, so exactly five slot objects, item1 to item5, are looked
        // up, and each click passes its slot index.
        for (var i = 0; i < items.Length; i++)
        {
            items[i] = CommonGameObject.GetChild(rootObj, "tower/list/item" + (i + 1));
            AddButtonClick<int>(items[i], OnTowerLayerClick, i);
        }

        btnRush = CommonGameObject.GetChild(rootObj, "tower/btnRush");
        btnReset = CommonGameObject.GetChild(rootObj, "tower/btnReset");
        btnChallenge = CommonGameObject.GetChild(rootObj, "tower/btnChallenge");
        btnShop = CommonGameObject.GetChild(rootObj, "tower/btnShop");
        costText = CommonGameObject.GetChildComponent<Text>(btnReset, "cost");
        AddButtonClick(btnRush, OnTowerRushClick);
        AddButtonClick(btnReset, OnTowerResetClick);
        AddButtonClick(btnChallenge, (o)=>{Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUITowerLeader, true);});
        AddButtonClick(btnShop, OnTowerShopClick);
        AddBackButtonClick();

        RegisterEvent(GameEventID.GETowerChange, OnUpdateInfo);
    }

    /// <summary>
    /// All three local checks must pass before TowerRush is sent. Example: Max 30, Current 10 and
    /// GetTowerResetMin 5 give 20 &gt; 5, so the request goes out; with Current 26 the gap is 4
    /// &lt;= 5, so it is refused.
    /// </summary>
    private  void OnTowerRushClick(GameObject go)
    {
        if (Singleton<DungeonManager>.Instance.GetTowerInfo().Current >= Singleton<DungeonManager>.Instance.GetTowerInfo().Max)
        {
            GameUtil.ShowUIMessage("已在最高层，不能扫荡");
            return;
        }

        if (Singleton<DungeonManager>.Instance.GetTowerInfo().Max <= 1)
        {
            GameUtil.ShowUIMessage("初始层不能扫荡");
            return;
        }

        if (Singleton<DungeonManager>.Instance.GetTowerInfo().Max - Singleton<DungeonManager>.Instance.GetTowerInfo().Current <=
            Singleton<SystemProvider>.Instance.GetTowerResetMin())
        {
            GameUtil.ShowUIMessage(string.Format("离最高{0}层以内，不能扫荡",Singleton<SystemProvider>.Instance.GetTowerResetMin()));
            return; 
        }
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerRush);
    }

    /// <summary>
    /// Refuses at floor 1 or below, then checks the VIP reset limit, and sends TowerReset only
    /// after the player confirms the cost prompt.
    /// </summary>
    private void OnTowerResetClick(GameObject go)
    {
        if (Singleton<DungeonManager>.Instance.GetTowerInfo().Current <= 1)
        {
            GameUtil.ShowUIMessage("初始层不需要重置");
            return;
        }

        // The check uses >=, so the request is refused once ResetTimes reaches the VIP limit.
        if (Singleton<DungeonManager>.Instance.GetTowerInfo().ResetTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).tower_reset)
        {
            GameUtil.ShowUIMessage("已达到当前重置次数上限，请提升VIP等级");
            return;
        }


        Action<bool> sure = (ok) => {

            if (ok)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerReset);
            }


            };
        
        // The prompt shows GetTowerResetCost, and its callback sends the request only when it
        // receives true.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true,
            new object[] { "巅峰重置", string.Format("是够花费<size=25><b><color=green>{0}</color></b></size>元宝重置?",Singleton<SystemProvider>.Instance.GetTowerResetCost()),
            false, sure });
        
    }

    private  void OnTowerShopClick(GameObject go)
    {
    }

    /// <summary>
    /// index is the clicked slot, and the same GetShowConfsByLevel list that laid out the slots
    /// maps it back to a floor. Only the slot holding the current floor sends TowerAttack; any
    /// other slot shows a hint.
    /// </summary>
    private void OnTowerLayerClick(GameObject go, int index)
    {
        int currentLayer = Singleton<DungeonManager>.Instance.GetTowerInfo().Current;
        TowerLayerCfg currentLayerCfg = Singleton<TowerLayerProvider>.Instance.GetConfById(currentLayer);
        if (Singleton<TowerLayerProvider>.Instance.GetShowConfsByLevel(currentLayer)[index].id == currentLayerCfg.id)
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerAttack);
        }
        else
        {
            GameUtil.ShowUIMessage("请挑战指定层数");
        }
    }

    public override void OnShow()
    {
        updateInfo();
    }

    private void OnUpdateInfo(ClientEvent e)
    {
        updateInfo();
    }

    public void updateInfo()
    {
        int currentLayer = Singleton<DungeonManager>.Instance.GetTowerInfo().Current;
        TowerLayerCfg currentLayerCfg = Singleton<TowerLayerProvider>.Instance.GetConfById(currentLayer);
        List<TowerLayerCfg> confs = Singleton<TowerLayerProvider>.Instance.GetShowConfsByLevel(currentLayer);
        // Needs at least five configs from GetShowConfsByLevel. Each slot's badges are hidden
        // first so that state left from a previous floor does not linger.
        for (int i = 0; i < items.Length; i++)
        {
            TowerLayerCfg conf = confs[i];
            Text name = CommonGameObject.GetChildComponent<Text>(items[i], "name");
            GameObject btnGo = CommonGameObject.GetChild(items[i], "btnGo");
            GameObject done = CommonGameObject.GetChild(items[i], "done");
            name.text = string.Format("第{0}层", conf.id);
            done.SetActive(false);
            btnGo.SetActive(false);
            if (conf.id == currentLayer)
            {
                btnGo.SetActive(true);
                // Moves the info box, which holds the reward text, next to the current floor's
                // slot, offset 190 to the right and 40 up.
                info.transform.localPosition =
                    new Vector3(items[i].transform.localPosition.x + 190, items[i].transform.localPosition.y + 40,
                        items[i].transform.localPosition.z);
                items[i].GetComponent<Button>().interactable = true;
            }
            else if (conf.id < currentLayer)
            {
                done.SetActive(true);
            }
        }

        rewardText.text = "";
        // The first-clear reward line appears only when the current floor is at or above the
        // recorded Max.
        if (currentLayer >= Singleton<DungeonManager>.Instance.GetTowerInfo().Max)
        {
            rewardText.text = "首通奖励：" + GameUtil.GetItemDescByPair(currentLayerCfg.first_drop) + "\r\n";
        }

        rewardText.text = rewardText.text + "关卡奖励：" + GameUtil.GetItemDescByPair(currentLayerCfg.reward) + "\r\n";
        // Reads random_drop[0] and random_drop[1], so every shown floor config needs at least two
        // random drop entries.
        rewardText.text = rewardText.text + "概率掉落：" + GameUtil.GetNameByConfId(currentLayerCfg.random_drop[0].key) + " " +
                          GameUtil.GetNameByConfId(currentLayerCfg.random_drop[1].key);
        maxLayerText.text = "历史最高:" + Singleton<DungeonManager>.Instance.GetTowerInfo().Max;
        costText.text = string.Format("元宝:{0}",Singleton<SystemProvider>.Instance.GetTowerResetCost());
    }

    private GameObject[] items = new GameObject[5];

    private Text currentText;
    private Text rewardText;
    private Text maxLayerText;
    private Text costText;

    private GameObject btnRush;
    private GameObject btnReset;
    private GameObject btnChallenge;
    private GameObject btnShop;
    private GameObject info;
}
