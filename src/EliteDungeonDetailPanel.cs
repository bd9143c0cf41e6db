/*
 * Shows detail for an elite dungeon: OnShow stores the EliteDungeonCfg from args[0], and the
 * battle button sends DungeonBattleJy with its id, so OnShow must run before a click.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class EliteDungeonDetailPanel : PanelBase
{
    Button btnBattle;

    EliteDungeonCfg conf;

    public override void OnStart()
    {
        btnBattle = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btnBattle");

        AddButtonClick(btnBattle, OnBattleClick);

        AddBackButtonClick();
    }
    
    public override void OnShow()
    {
        conf = (EliteDungeonCfg)args[0];
    }

    void OnBattleClick(GameObject go)
    {
        IL_NetManager.Instance.SendMessage2Server(RequestCode.DungeonBattleJy, PBUtil.Int(conf.id));
    }
}
