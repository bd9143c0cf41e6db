/*
 * Shows a two-tab mission list. Tab 0 shows the missions fetched with type 2, plus a progress bar
 * and three reward boxes. Tab 1 shows the missions fetched with type 4. OnStart finds the tab
 * buttons, and OnShow registers hot tips for them, draws tab 0 and subscribes to mission events.
 * Every redraw goes through OnMissionTabClick, which stores the tab in missionType so the change
 * handler can redraw the same one. InitMissionItem builds each row from the server record and its
 * MissionCfg, and claiming a reward only sends a request to the server.
 */
using DG.Tweening;
using Protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class MissionPanel : PanelBase
{
    /// <summary>
    /// Tab buttons btn1 and btn2. The array index is the tab index passed to OnMissionTabClick and
    /// GetMissionList.
    /// </summary>
    private GameObject[] btns = new GameObject[2];
    private GameObject content;
    /// <summary>
    /// Tab last drawn, 0 or 1. onMissionChange redraws this tab instead of going back to the first
    /// one.
    /// </summary>
    private int missionType;

    public override void OnStart()
    {
        this.AddBackButtonClick();
        content = CommonGameObject.GetChild(rootObj, "content");
        for (int i = 0; i < btns.Length; i++)
        {
            int index = i;
            // Buttons are found at content/btns/btn1 and btn2, and each click passes its
            // zero-based position as the tab index.
            btns[i] = CommonGameObject.GetChild(content, "btns/btn" + (i + 1));
            AddButtonClick(btns[i], OnMissionTabClick, index);
        }
    }

    /// <summary>
    /// Plays the pop up animation.
    /// </summary>
    /// <param name="go">Go.</param>
    void PlayScaleDoTween(GameObject go)
    {
        // Starts from zero scale so the tween grows the object to full size over 0.2 seconds.
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(Vector3.one, 0.2f);
    }

    /// <summary>
    /// Raises the show event.
    /// </summary>
    public override void OnShow()
    {
        // Each tab button is registered for hot tips with this panel, the button, and an array
        // holding a string key and two zero floats. Tab 0 uses the daily key and tab 1 the total
        // key.
        ClientEvent evt0 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        evt0.AddParameter(this);
        evt0.AddParameter(btns[0]);
        evt0.AddParameter(new object[] { StringKey.TASK_DAILY_TIPS, 0f, 0f });

        ClientEvent evt1 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        evt1.AddParameter(this);
        evt1.AddParameter(btns[1]);
        evt1.AddParameter(new object[] { StringKey.TASK_TOTAL_TIPS, 0f, 0f });

        // Always opens on tab 0, whichever tab was viewed last.
        OnMissionTabClick(null, 0);
        RegisterEvent(GameEventID.GEMissionChange, onMissionChange);
        RegisterEvent(GameEventID.GeGainDailyProcess, OnGainDailyProcess);
    }

    /// <summary>
    /// Forces the rebuild content size.
    /// </summary>
    void ForceRebuildContentSize()
    {
        // Makes each ContentSizeFitter under content recalculate immediately instead of at the
        // next layout pass, so sizes are right within the same frame.
        ContentSizeFitter[] fitters = content.GetComponentsInChildren<ContentSizeFitter>();
        for (int i = 0; i < fitters.Length; i++)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(fitters[i].GetComponent<RectTransform>());
        }
    }

    void OnGainDailyProcess(ClientEvent e)
    {
        // Only the daily bar and reward boxes are refreshed; the mission rows are left as they
        // are.
        UpdateDailyProcess();
    }

    void onMissionChange(ClientEvent e)
    {
        // Redraws the whole current tab, rebuilding every row from the player's latest mission
        // lists.
        OnMissionTabClick(null, missionType);
    }

    /// <summary>
    /// Updates the daily process.
    /// </summary>
    void UpdateDailyProcess()
    {
        GameObject daily = CommonGameObject.GetChild(content, "daily");
        Slider processBar = CommonGameObject.GetChildComponent<Slider>(daily, "process");
        // The bar uses the same type-2 list as tab 0 and counts the missions whose Status is 2.
        // For example, 4 of 10 gives a value of 0.4.
        List<PBMission> dailyList = Singleton<PlayerManager>.Instance.GetMissionListByType(2);
        int hadGainCount = dailyList.FindAll((PBMission e) => { return e.Status == 2; }).Count;
        processBar.value = 1f * hadGainCount / dailyList.Count;
        for (int i = 1; i <= 3; i++)
        {
            // Boxes reward1 to reward3 match DailyMissionRewardCfg ids 1 to 3. A missing config
            // leaves that box untouched.
            GameObject rewardBoxBg = CommonGameObject.GetChild(daily, "process/reward" + i);
            Text dailyDesc = CommonGameObject.GetChildComponent<Text>(rewardBoxBg, "Text");
            DailyMissionRewardCfg cfg = Singleton<DailyMissionRewardProvider>.Instance.GetConfById(i);
            if (cfg != null)
            {
                // The need count is coloured red while locked and switched to green once the count
                // is reached.
                dailyDesc.text = string.Format("完成<color=#A20000>{0}</color>个", cfg.need);
                BoxStatus status = BoxStatus.Lock;
                // The box unlocks once the claimed count reaches the need.
                if (hadGainCount >= cfg.need)
                {
                    dailyDesc.text = string.Format("完成<color=#009600>{0}</color>个", cfg.need);
                    // A reached box whose id is already in GainDaily shows as Empty; a reached box
                    // not yet in it shows as Open. Example: need 3, count 4, id absent from
                    // GainDaily gives Open.
                    if (Singleton<PlayerManager>.Instance.GainDaily.Contains(i))
                    {
                        status = BoxStatus.Empty;
                    }
                    else
                    {
                        status = BoxStatus.Open;
                    }
                }
                UpdateBoxStatus(rewardBoxBg, status);
                // id and status are captured per box, so each click opens the box view with that
                // box's own values rather than the last loop values.
                int id = i;
                AddButtonClick(rewardBoxBg, (GameObject o) =>
                {
                    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDungeonBox, true, new object[] { "mission", id, status });
                });
            }
        }
    }

    /// <summary>
    /// Updates the box status.
    /// </summary>
    /// <param name="box">Box.</param>
    /// <param name="status">Status.</param>
    void UpdateBoxStatus(GameObject box, BoxStatus status)
    {
        GameObject empty = CommonGameObject.GetChild(box, "empty");
        GameObject lockgo = CommonGameObject.GetChild(box, "lock");
        GameObject open = CommonGameObject.GetChild(box, "open");
        // Exactly one of the empty, lock and open children is active for each of the three
        // statuses.
        switch (status)
        {
            case BoxStatus.Empty:
                {
                    empty.SetActive(true);
                    lockgo.SetActive(false);
                    open.SetActive(false);
                }
                break;
            case BoxStatus.Lock:
                {
                    empty.SetActive(false);
                    lockgo.SetActive(true);
                    open.SetActive(false);
                }
                break;
            case BoxStatus.Open:
                {
                    empty.SetActive(false);
                    lockgo.SetActive(false);
                    open.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Raises the mission tab click event.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="index">Index.</param>
    void OnMissionTabClick(GameObject obj, int index)
    {
        // Saved first so that event-driven redraws reuse this tab.
        missionType = index;
        GameUtil.SetTabStatus(btns, index);
        GameObject itemRoot;
        // Tab 0 shows the daily header and the missions list and hides missions1. Any other index
        // shows only missions1.
        if (index == 0)
        {
            itemRoot = CommonGameObject.GetChild(content, "daily");
            itemRoot.SetActive(true);
            CommonGameObject.GetChild(content, "missions").SetActive(true);
            CommonGameObject.GetChild(content, "missions1").SetActive(false);
            // itemRoot is moved from the daily header to the scroll content, where the rows and
            // their item template live.
            itemRoot = CommonGameObject.GetChild(content, "missions/Viewport/Content");
            UpdateDailyProcess();
        }
        else
        {
            CommonGameObject.GetChild(content, "daily").SetActive(false);
            CommonGameObject.GetChild(content, "missions").SetActive(false);
            CommonGameObject.GetChild(content, "missions1").SetActive(true);
            itemRoot = CommonGameObject.GetChild(content, "missions1/Viewport/Content");
        }
        // The child named item under itemRoot is the template that new rows are copied from.
        GameObject prefab = CommonGameObject.GetChild(itemRoot, "item");
        // Both pools are cleared, the rows and the reward entries inside them, because
        // InitMissionItem adds rewards under the reward key.
        destoryAllPerfabItems("item");
        destoryAllPerfabItems("reward");
        List<PBMission> missionList = GetMissionList(index);
        int i;
        // Missions are split into three buckets. Bucket 0 holds missions whose Process has reached
        // the configured target but whose Status is not 2, bucket 1 those still below the target,
        // and bucket 2 those with Status 2.
        Dictionary<int, List<PBMission>> missions = new Dictionary<int, List<PBMission>>();
        for (i = 0; i < 3; i++)
        {
            missions[i] = new List<PBMission>();
        }
        for (i = 0; i < missionList.Count; i++)
        {
            if (missionList[i].Status == 2)
            {
                missions[2].Add(missionList[i]);
            }
            else if (missionList[i].Process >=
                       Singleton<MissionProvider>.Instance.GetConfById(missionList[i].Id).target)
            {
                missions[0].Add(missionList[i]);
            }
            else
            {
                missions[1].Add(missionList[i]);
            }
        }
        // The buckets were added as keys 0, 1 and 2. Each non-empty bucket produces one row per
        // mission, parented under itemRoot and filled by InitMissionItem.
        foreach (var kvp in missions)
        {
            if (kvp.Value.Count > 0)
            {
                for (i = 0; i < kvp.Value.Count; i++)
                {
                    GameObject mission = getListItemPerfab("item", prefab);
                    GameUtil.SetParentGo(mission, itemRoot);
                    mission.SetActive(true);
                    InitMissionItem(mission, kvp.Value[i]);
                }
            }
        }
    }
    /// <summary>
    /// Gets the mission list.
    /// </summary>
    /// <returns>The mission list.</returns>
    /// <param name="index">Index.</param>
    List<PBMission> GetMissionList(int index)
    {
        if (index == 0)
        {
            // Tab 0 reads mission type 2, and every other index reads type 4.
            return Singleton<PlayerManager>.Instance.GetMissionListByType(2);
        }
        return Singleton<PlayerManager>.Instance.GetMissionListByType(4);
    }

    /// <summary>
    /// Inits the mission item.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="mission">Mission.</param>
    void InitMissionItem(GameObject obj, PBMission mission)
    {
        MissionCfg missionCfg = Singleton<MissionProvider>.Instance.GetConfById(mission.Id);
        Text missionDesc = CommonGameObject.GetChildComponent<Text>(obj, "missionDesc");
        missionDesc.text = missionCfg.desc;
        GameObject btnFunc = CommonGameObject.GetChild(obj, "btnFunc");
        Text processBar = CommonGameObject.GetChildComponent<Text>(obj, "process/Text");
        float value;
        // The bar fill is capped at 1 while the text keeps the raw numbers. Process 7 against
        // target 5 gives 1 and 7/5; Process 3 gives 0.6 and 3/5.
        if (mission.Process > missionCfg.target)
        {
            value = 1;
        }
        else
        {
            value = (1f * mission.Process / missionCfg.target);
        }
        CommonGameObject.GetChildComponent<Slider>(obj, "process").value = value;
        processBar.text = string.Format("{0}/{1}", mission.Process, missionCfg.target);
        GameObject redpoint = CommonGameObject.GetChild(btnFunc, "Image");
        // Button states follow the bucket order. Status 2 is disabled. A reached target shows the
        // red point and claims. Otherwise a positive traceId jumps via GameUtil.FuncTrace, and
        // anything else is disabled.
        if (mission.Status == 2)
        {
            redpoint.SetActive(false);
            GameUtil.SetButtonText(btnFunc, "已完成");
            CommonGameObject.GetChildComponent<Text>(btnFunc, "Text").color = StringConst.colorInfo[5];
            btnFunc.GetComponent<Button>().interactable = false;
        }
        else if (mission.Process >= missionCfg.target)
        {
            btnFunc.GetComponent<Button>().interactable = true;
            GameUtil.SetButtonText(btnFunc, "领取");
            redpoint.SetActive(true);
            AddButtonClick(btnFunc.GetComponent<Button>(), OnGainMissionRewardClick, mission.Id);
        }
        else if (missionCfg.traceId > 0)
        {
            redpoint.SetActive(false);
            GameUtil.SetButtonText(btnFunc, "前往");
            btnFunc.GetComponent<Button>().interactable = true;
            AddButtonClick(btnFunc.GetComponent<Button>(), (GameObject o) =>
            {
                GameUtil.FuncTrace(missionCfg.traceId);
            });
        }
        else
        {
            redpoint.SetActive(false);
            GameUtil.SetButtonText(btnFunc, "未达成");
            btnFunc.GetComponent<Button>().interactable = false;
        }
        GameObject contentGo = CommonGameObject.GetChild(obj, "rewards");
        GameObject reward = CommonGameObject.GetChild(contentGo, "item");
        // One reward entry is made per configured reward. The name is formatted with the colour
        // string for its quality, followed by a line break and the amount written as x and the
        // value.
        for (int i = 0; i < missionCfg.reward.Count; ++i)
        {
            GameObject rewardGo = getListItemPerfab("reward", reward);
            Text rewardText = CommonGameObject.GetChildComponent<Text>(rewardGo, "name");
            GameUtil.SetParentGo(rewardGo, contentGo);
            rewardText.text = string.Format(StringConst.colorText[(int)GameUtil.GetQualityByConfId(missionCfg.reward[i].key)],
                                            GameUtil.GetNameByConfId(missionCfg.reward[i].key))
                                            + "\r\n" + string.Format("x{0}", missionCfg.reward[i].value);
            rewardGo.SetActive(true);
        }
    }

    /// <summary>
    /// Raises the gain mission reward click event.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="id">Identifier.</param>
    void OnGainMissionRewardClick(GameObject obj, int id)
    {
        // Sends only the mission id; no local state is changed here.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MissionGain, PBUtil.Int(id));
    }
}
