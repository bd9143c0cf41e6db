/*
 * Shows the 阅历 (experience) progress screen. A scrollable row has one entry per step group from
 * LevelProvider, and a progress bar with six line markers describes the selected step.
 * UpdateAllItems builds the row, scrolls to the player's current step and selects it.
 * UpdateProgressInfo then fills the markers and the bar, depending on whether the step is
 * finished, current or not yet reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class YueliPanel : PanelBase {
    GameObject itemContent;
    GameObject itemPrefab;
    GameObject btnReward;
    Text openText;
    Text rewardText;
    Text progressText;
    Slider progress;
    /// <summary>
    /// One marker per level in a step, filled in order by UpdateProgressInfo.
    /// </summary>
    GameObject[] lineObjs = new GameObject[6];
    public override void OnStart () {
        for (int i = 0; i < lineObjs.Length; i++) {
            lineObjs[i] = CommonGameObject.GetChild (rootObj, "bg/process/line" + (i + 1));
        }

        progress = CommonGameObject.GetChildComponent<Slider> (rootObj, "bg/process");
        openText = CommonGameObject.GetChildComponent<Text> (rootObj, "bg/openText");
        rewardText = CommonGameObject.GetChildComponent<Text> (rootObj, "bg/rewardText");
        progressText = CommonGameObject.GetChildComponent<Text> (rootObj, "bg/process/Text");
        btnReward = CommonGameObject.GetChild (rootObj, "bg/btnReward");
        itemContent = CommonGameObject.GetChild (rootObj, "bg/list/Viewport/Content");

        itemPrefab = CommonGameObject.GetChild (itemContent, "item");

        AddButtonClick (btnReward, OnRewardClick);
        AddBackButtonClick ();
    }

    public override void OnShow () {
        UpdateAllItems ();
    }

    public void OnRewardClick (GameObject go) {

    }
    public void OnItemClick (GameObject go, int index) {
        // The index is the step's zero-based position in GetAllStepConfig.
        GameUtil.SetTabStatus (getListItems ("items"), index);
        UpdateProgressInfo (index);
    }

    public void UpdateAllItems () {
        destoryAllPerfabItems ("items");
        int index = 0;
        foreach (List<LevelCfg> stepConfs in Singleton<LevelProvider>.Instance.GetAllStepConfig ()) {
            GameUtil.InitPrefabItem (itemContent, getListItemPerfab ("items", itemPrefab), (o) => {
                var text = CommonGameObject.GetChildComponent<Text> (o, "Text");
                // Each step entry is labelled with the desc of the first level config in that
                // step.
                text.text = stepConfs[0].desc;
                AddButtonClick<int> (o, OnItemClick, index);
             });
            index++;
        }
        // Applies the content size before the position is set below.
        itemContent.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
        itemContent.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        // Each step entry takes 130 units of width. For example, current step 3 moves the content
        // to x = -260 so that step is in view.
        itemContent.transform.localPosition = new Vector3(-130 * (Singleton<LevelProvider>.Instance.GetCurrentYueliStep() - 1), itemContent.transform.localPosition.y, itemContent.transform.localPosition.z); 
        // The current step is one-based, so it is converted to a zero-based index here.
        OnItemClick(null, Singleton<LevelProvider>.Instance.GetCurrentYueliStep() - 1);
    }

    // 更新进度条信息
    public void UpdateProgressInfo (int index) {
        var conf = Singleton<LevelProvider>.Instance.GetAllStepConfig () [index];
        int needExpCount = 0;
        openText.text = "";
        MenpaiLevelAttrCfg currentConf = null;
        List<MenpaiLevelAttrCfg> allLevelConf = Singleton<MenpaiLevelAttrProvider>.Instance.GetAllConfig ();
        for (int i = 0; i < conf.Count; i++) {
            // The experience shown on each marker is cumulative. For example, levels needing 100
            // and then 200 show 100 and 300.
            needExpCount += conf[i].need_exp;
            CommonGameObject.GetChildComponent<Text> (lineObjs[i], "Text").text = string.Format ("阅历值：<color=#00CB00>{0}</color>\r\n加成属性：{1}", needExpCount, GameUtil.getAttrDescByList(conf [i].attr));
            if (currentConf == null) {
                for (int j = 0; j < allLevelConf.Count; j++) {
                    // The two checks together match only when the level id equals need_level. The
                    // first matching level in the step sets the advancement label.
                    if (conf[i].id >= allLevelConf [j].need_level && conf[i].id <= allLevelConf [j].need_level) {
                        currentConf = allLevelConf [j];
                        break;
                    }
                }
            }
        }

        if (currentConf != null) {
			// The label uses the number text for id + 1. From id 6 upward it is replaced by 门派出师.
			openText.text = StringConst.numInfo[currentConf.id + 1] + "阶进阶";
            if(currentConf.id >= 6) {
                openText.text = "门派出师";
            }
        }

        // 已经修满
        if (Singleton<LevelProvider>.Instance.GetCurrentYueliStep() > index + 1) {
            progress.value = 1f;
            progressText.text = needExpCount + "/" + needExpCount;
            for (int i = 0; i < conf.Count; i++) {
                CommonGameObject.GetChild (lineObjs[i], "state").SetActive (true);
            }
        }
        // 显示当前修炼
        else if (Singleton<LevelProvider>.Instance.GetCurrentYueliStep() == index + 1) {
            int tempCompleteCount = 0;
            int tempCurrentCount = 0;
            float currentProgress = 0f;
            for (int i = 0; i < conf.Count; i++) {
                 CommonGameObject.GetChild (lineObjs[i], "state").SetActive (false);
                // Levels below the player's level are complete: each marks its marker and adds its
                // need_exp to the completed total.
                if (Singleton<PlayerManager>.Instance.GetLevel() > (conf[i].id)) {
                    CommonGameObject.GetChild (this.lineObjs[i], "state").SetActive (true);
                    tempCurrentCount++;
                    tempCompleteCount += conf[i].need_exp;
                }
                // 显示当前的进度
                else if (Singleton<PlayerManager>.Instance.GetLevel() == conf[i].id) {
                    // The level the player is on adds a fraction of one fifth of the bar. For
                    // example, 250 held against need_exp 500 adds 0.1.
                    currentProgress = 0.2f * Singleton<PlayerManager>.Instance.GetItemCountById (CurrencyType.YUELI) / conf[i].need_exp;
                }
            }
            // Each completed level is 0.2 of the bar. Two completed plus the example above gives
            // 0.5.
            progress.value = 0.2f * tempCurrentCount + currentProgress;
            // The numerator is the held 阅历 plus the experience of the completed levels, and the
            // denominator is the step total.
            progressText.text = (Singleton<PlayerManager>.Instance.GetItemCountById (CurrencyType.YUELI) + tempCompleteCount) + "/" + needExpCount;

        }
        // 进度为0
        else {
            progress.value = 0;
            progressText.text = "0/" + needExpCount;
            for (int i = 0; i < conf.Count; i++) {
                CommonGameObject.GetChild (lineObjs[i], "state").SetActive (false);
            }
        }
    }

}
