/*
 * Plays one recorded combat. OnStart reads the combat data from args[0] and an optional finish
 * callback from args[1]. Each OnShow builds a fresh BattleLogic on the bg object and starts it,
 * and OnClose runs the callback after the base close.
 */
using UnityEngine;
using UnityEngine.UI;
using view;
using Protobuf;

public class BattlePanael : PanelBase
{
    BattleLogic logic;
    GameObject battleObj;
    PBCombatData data;
    Button btnOver;

    System.Action endAction;

    public override void OnStart()
    {
        data = (PBCombatData)args[0];

        if (args.Length > 1)
        {
            endAction = (System.Action)args[1];
        }


        battleObj = CommonGameObject.GetChild(rootObj, "bg");
        btnOver = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnJunp");

        AddButtonClick(btnOver, OnOverClick);
    }

    void OnOverClick(GameObject go)
    {
        // Skipping requires function id 25 to be open. After that, either side must have acted at
        // least once; otherwise a message explains the rule.
        if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(25)) return;

        if (logic.myStep > 0 || logic.otherStep > 0)
        {
            logic.End();
        }
        else
        {
            GameUtil.ShowUIMessage("至少有一人出手一次之后才可跳过");
        }
    }

    public override void OnShow()
    {
        CommonDebugLog.Log(" battle panel on show=");
        logic = new BattleLogic(battleObj, data, null);
        logic.Start();
    }

    public override void OnClose()
    {
        base.OnClose();

        if (endAction != null)
        {
            endAction();
        }
    }
}
