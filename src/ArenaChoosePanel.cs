/*
 * Lists arena opponents to pick from. OnShow asks the server with ArenaGetPlayer and registers for
 * GEArenaGetPlayer, whose handler rebuilds the list from the PBArenaList it carries. The refresh
 * button sends the same request, so its reply goes through the same handler. Each row's battle
 * button sends ArenaBattle with that opponent's id and then calls ShowView on the arena-choose
 * view with false.
 */
using Protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ArenaChoosePanel : PanelBase
{
    GameObject content;
    GameObject prefab;
    Button btnFresh;
    Text battleText;
    Text costText;

    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "content/items");
        prefab = CommonGameObject.GetChild(content, "item");
        btnFresh = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btnFresh");
        battleText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/battle");
        costText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/cost");
        AddBackButtonClick();
        AddButtonClick(btnFresh, OnFreshPlayerClick);
    }

    private void OnFreshPlayerClick(GameObject go)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ArenaGetPlayer, null);
    }

    public override void OnShow()
    {
        battleText.text = "战力:" + Singleton<PlayerManager>.Instance.BattleScore;
        // Cleared on each show; nothing in this class fills it again.
        costText.text = "";
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ArenaGetPlayer, null);
        RegisterEvent(GameEventID.GEArenaGetPlayer, OnGetPlayer);
    }

    private void OnGetPlayer(ClientEvent e)
    {
        PBArenaList pb = e.GetParameter<PBArenaList>(0);
        // Clears rows from the last reply under the "items" key, the same key used when creating
        // rows below, so each reply replaces the list.
        destoryAllPerfabItems("items");
        foreach (var item in pb.List)
        {
            // Each lambda captures that pass's item, since foreach gives a fresh variable per
            // iteration.
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
            {
                InitArenaItem(o, item);

            });
        }
    }

    private void InitArenaItem(GameObject go, PBArenaItem item)
    {
        Text name = CommonGameObject.GetChildComponent<Text>(go, "name");
        Text lv = CommonGameObject.GetChildComponent<Text>(go, "lv");
        Text score = CommonGameObject.GetChildComponent<Text>(go, "score");
        Text battle = CommonGameObject.GetChildComponent<Text>(go, "battle");
        GameObject btnBattle = CommonGameObject.GetChild(go, "btnBattle");


        lv.text = "LV." + item.Level.ToString();
        name.text = item.Name;
        score.text = string.Format("积分：{0}", item.Score);
        battle.text = string.Format("战力：{0}", item.BattleScore);
        AddButtonClick(btnBattle, (gameObject) => {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ArenaBattle, PBUtil.Long(item.Id));
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIArenaChoose, false);
        });
    }
}
