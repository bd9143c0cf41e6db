/*
 * Shows the tower PvP floor list. Each time the panel opens, it clears the header texts, asks the
 * server for tower PvP info and waits for the GETowerPvpChange event. That event rebuilds one list
 * row per floor from DungeonManager's cached PvP data. Each row gets a floor label, a holder name,
 * a defend reward and an action button; the button's visibility and label depend on the player's
 * highest tower floor and on the floor they hold. When the player holds a floor, the header shows
 * it with its reward and the list is scrolled after a short delay; button clicks send occupy or
 * attack requests.
 */
using System;
using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class TowerLeaderPanel : PanelBase
{
    public override void OnStart()
    {
        ownerText = CommonGameObject.GetChildComponent<Text>(rootObj,"content/owner");
        rewardText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/reward");
        
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        ownerText.text = "";
        rewardText.text = "";
        // The request goes out before the listener is registered, and no rows are built here;
        // updateInfo only runs when GETowerPvpChange fires.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerPvpInfo);
        RegisterEvent(GameEventID.GETowerPvpChange, OnUpdateInfo);
    }
    private void OnUpdateInfo(ClientEvent e)
    {
        updateInfo();
    }

    public void updateInfo()
    {
        // Removes the rows from any previous update so that repeated events do not stack duplicate
        // floors in the list.
        destoryAllPerfabItems("items");
        for (var i = 0; i < Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Items.Count; i++)
        {
            var item = Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Items[i];
            GameUtil.InitPrefabItem(content,getListItemPerfab("items",prefab), (p) =>
            {
                initItems(p,Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Items[i]);
                p.name = item.Layer + "";
            });
        }

        // A Mylayer of 0 or less is treated as holding no floor, which shows the "not occupied /
        // no reward" texts instead.
        if (Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer>0)
        {
            var conf = Singleton<TowerLayerProvider>.Instance.GetConfById(Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer);
            ownerText.text = string.Format("我的占领：第{0}层", Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer);
            rewardText.text = "殿主奖励：" + GameUtil.GetItemDescByTableWithColor(conf.defend_reward,1);
            // A one-shot DOTween sequence defers the scroll by 0.1 seconds; on completion it
            // forces a canvas update and reapplies the ContentSizeFitter before it sets the
            // content's y position.
            var seq = DOTween.Sequence();
            seq.AppendInterval(0.1f);
            seq.OnComplete(() =>
            {
                seq.Pause();
                Canvas.ForceUpdateCanvases(); 
                content.GetComponent<ContentSizeFitter>().SetLayoutHorizontal(); 
                content.GetComponent<ContentSizeFitter>().SetLayoutVertical(); 
                // Uses integer division. Mylayer 23 gives 23/5 = 4, and 4 - 3 = 1, so y = 100.
                // Mylayer 7 gives 1 - 3 = -2, so y = -200.
                content.transform.localPosition = new Vector3(content.transform.localPosition.x,
                    100 * (Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer/5-3),
                    content.transform.localPosition.z);

            });
            seq.Play();
        }
        
        else
        {
            ownerText.text = "我的占领：未占领";
            rewardText.text = "无奖励";
        }
    }

    private void initItems(GameObject go, TowerPvpItem item)
    {
        var text = CommonGameObject.GetChildComponent<Text>(go,"name");
        var level = CommonGameObject.GetChildComponent<Text>(go,"level");
        var rewardTx = CommonGameObject.GetChildComponent<Text>(go,"reward");
        var battle = CommonGameObject.GetChild(go,"btnBattle");
        level.text = "第" + item.Layer + "层";
        if (item.IsMonster)
        {
            text.text = "无人占领";
            text.color = Color.black;
        }
        else
        {
            text.text = "殿主：<color=#009600>" + item.Name+"</color>";
        }

        var conf = Singleton<TowerLayerProvider>.Instance.GetConfById(item.Layer);
        rewardTx.text = GameUtil.GetItemDescByTableWithColor(conf.defend_reward,1);

        battle.SetActive(true);
        // The button is shown only for floors at or below GetTowerInfo().Max and never on the
        // floor the player already holds. Unheld (monster) floors get the occupy label and held
        // floors get the challenge label.
        if (Singleton<DungeonManager>.Instance.GetTowerInfo().Max>=item.Layer)
        {
            if (item.Layer == Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer)
            {
              battle.SetActive(false);  
            }

            else if (item.IsMonster)
            {
                GameUtil.SetButtonText(battle,"可占领");
            }
            else
            {
                GameUtil.SetButtonText(battle,"挑战");
            }
        }

        else
        {
            battle.SetActive(false);
        }

        // The handler is attached even when the button is hidden. An unoccupied floor is claimed
        // directly with TowerPVPOccupy, while an occupied floor is attacked with TowerPVPAttack.
        AddButtonClick(battle, (gameObject) =>
        {
            if (item.IsMonster)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerPVPOccupy,PBUtil.Int(item.Layer));
                return;
            }
            if (Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer>0)
            {

                Action<bool> sure =  (ok) =>
                {
                    if (ok) {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerPVPAttack,PBUtil.Int(item.Layer)); 
                    }
                };
                    
                // The prompt receives a title, a message naming the target floor and the held
                // floor, a false flag and the callback; the attack is sent only when the callback
                // gets true.
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true,
                    new object[] { "挑战殿主", string.Format("您已是殿主，若挑战<size=25><b><color=green>{0}</color></b></size>层殿主，将会放弃<size=25><b><color=green>{1}</color></b></size>层的殿主身份",
                        item.Layer,Singleton<DungeonManager>.Instance.GetTowerPvpInfo().Mylayer),
                    false, sure });
                return;
            }
            // A player who holds no floor attacks straight away.
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TowerPVPAttack, PBUtil.Int(item.Layer));
        });
    }

    private Text ownerText;
    private Text rewardText;

    private GameObject content;
    private GameObject prefab;
}
