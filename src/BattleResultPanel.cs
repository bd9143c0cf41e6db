/*
 * Shows the outcome of a combat. OnStart caches the win and lose groups, the result label and an
 * item template. OnShow reads the combat data, switches between the two groups and fills a list
 * with the gains. Closing calls the UI manager's ShowView with the combat view name before the
 * base close runs.
 */
using UnityEngine.UI;
using UnityEngine;
using view;
using Protobuf;

public class BattleResultPanel : PanelBase
{
    private GameObject winObj;
    private GameObject loseObj;
    private GameObject content;
    private GameObject prefab;
    private PBCombatData data;
    private Text resulText;
    public override void OnStart()
    {
        winObj = CommonGameObject.GetChild(rootObj, "bg/winObj");
        loseObj = CommonGameObject.GetChild(rootObj, "bg/loseObj");
        // The item list sits under the win group, so its rows are visible only when that group is
        // active.
        content = CommonGameObject.GetChild(winObj, "items");
        prefab = CommonGameObject.GetChild(content, "item");
        resulText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/result");
        AddBackButtonClick();
    }

    public override void OnCloseButtonClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, false, null, null);
        base.OnCloseButtonClick(go);
    }

    public override void OnShow()
    {
        // The first argument must be a PBCombatData, or the cast throws.
        data = (PBCombatData)args[0];
        // Only a result of 1 counts as a win; every other value shows the loss group.
        if (data.Result == 1)
        {
            winObj.SetActive(true);
            loseObj.SetActive(false);
            resulText.text = "战斗胜利";
            CommonDebugLog.Log($" gain lose is {data.GainLose}");
        }
        else
        {
            resulText.text = "战斗失败";
            winObj.SetActive(false);
            loseObj.SetActive(true);
        }
        // Rows are still built on a loss, into the hidden list.
        if (data.GainLose != null)
        {
            foreach(var kv in GameUtil.GetAllGainItems(data.GainLose))
            {
                // Each gain becomes one row cloned from the template, showing its name with
                // quality and an "x"-prefixed count.
                GameUtil.CreateAndInitItem(content, prefab, (o) =>{
                    var name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    var count = CommonGameObject.GetChildComponent<Text>(o, "count");
                    GameUtil.FreshItemNameWithQuality(name, kv.Key);
                    count.text = "x" + GameUtil.TranslateItemCount(kv.Value);
                });
            }
           
        }
    }

}
