/*
 * Shows a reward-choice dialog for a box item. OnShow reads args[1] as an item id, follows the
 * item's use_param to a drop config, builds one row per choose_data pair and preselects the first
 * row. Clicking a row records its index and moves the check mark. Confirming calls args[2] as an
 * Action<int> with that index and closes the view, while cancelling only closes it.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ItemBoxSelect1Panel : PanelBase {

    Text numText;
    Slider slider;

    long selectNum;
    long maxCount;
    int selectIndex;
    List<GameObject> rewards = new List<GameObject>();

    GameObject content;
    GameObject prefab;

    public override void OnStart() {

        content = CommonGameObject.GetChild(rootObj, "bg/reward");
        prefab = CommonGameObject.GetChild(content, "item");

        numText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/num");
        slider = CommonGameObject.GetChildComponent<Slider>(rootObj, "bg/Slider");

        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnSure"), OnSureBtnClick);
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnCancel"), OnCancelBtnClick);
    }

    public override void OnShow() {

        ItemCfg itemCfg = ItemProvider.Instance.GetConfById((int)args[1]);
        ItemDropCfg cfg  = ItemDropProvider.Instance.GetConfById(itemCfg.use_param);
        // Reset before the rows are rebuilt. Rows from an earlier show are destroyed so that
        // indices start again at 0.
        selectIndex = -1;
        foreach (GameObject row in rewards) GameObject.Destroy(row);
        rewards.Clear();
        // Each row's callback increments this shared counter as it attaches the click handler, so
        // rows get 0, 1, 2 and so on in creation order.
        int index = 0;
        cfg.choose_data.ForEach(pair =>
        {
            GameUtil.CreateAndInitItem(content, prefab, o =>
            {
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                Text count = CommonGameObject.GetChildComponent<Text>(o, "count");
                GameUtil.FreshItemNameWithQuality(name, pair.key);
                count.text = GameUtil.TranslateItemCount(pair.value);
                rewards.Add(o);
                AddButtonClick(o, OnRewardChooseClick, index++);
            });
        });

        // Selects the first reward by default, so confirming without a click returns 0.
        OnRewardChooseClick(rewards[0], 0);
    }

    void OnRewardChooseClick(GameObject go, int index)
    {
        selectIndex = index;
        // Afterwards only the clicked row's check image is active.
        for (int i = 0; i < rewards.Count; i++)
        {
            GameObject check = CommonGameObject.GetChild(rewards[i], "check/Image");
            if (i == index)
            {
                check.SetActive(true);
            }
            else
            {
                check.SetActive(false);
            }
        }
    }

    void OnSliderChange(GameObject go)
    {
        selectNum = (int)(slider.value * 100 * maxCount / 100);
        numText.text = selectNum + "";
    }

    void OnSureBtnClick(GameObject go)
    {
        if (selectIndex == -1)
        {
            GameUtil.ShowUIMessage("没有选择对应的奖励");
            return;
        }
        // The callback receives the zero-based position in choose_data.
        if (null != args[2]) ((Action<int>)args[2])(selectIndex);
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemBoxSelect1, false);
    }

    void OnCancelBtnClick(GameObject go)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemBoxSelect1, false);
    }

}
