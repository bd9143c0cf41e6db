/*
 * Provides shared UI overlays for other panels: a lock cover on controls whose function id is not
 * open, short floating text messages, and hot-tip indicator objects attached to targets owned by
 * other panels. Hot-tip registration events put an entry into waitHandles. Each frame Update moves
 * waiting entries into handleTip and runs the named handler from hanedlers to decide whether each
 * indicator is shown. Unregister events hide indicators and drop their entries. OnStart subscribes
 * the events and clones templates from the panel root. OnShow fills hanedlers and hooks Update, so
 * registrations made before OnShow are rejected with an error log.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

using view;

public class ToolsPanel : PanelBase
{
    /// <summary>
    /// Maps a tip code to its handler. The bool in each pair is always stored as false by
    /// RegisterTipsEvent, and only the action is read. A handler receives { false, offset } and
    /// sets element 0 to true to request that the indicator be shown.
    /// </summary>
    private Dictionary<string, KeyValuePair<bool, Action<object[]>>> hanedlers = new Dictionary<string, KeyValuePair<bool, Action<object[]>>>();
    /// <summary>
    /// Active hot-tip entries, keyed by owning panel and then by target object. Each entry is {
    /// handler name, shown flag, removed flag, indicator GameObject, offset array }, and Update
    /// reads and writes it by position.
    /// </summary>
    private Dictionary<PanelBase, Dictionary<GameObject, object[]>> handleTip = new Dictionary<PanelBase, Dictionary<GameObject, object[]>>();
    /// <summary>
    /// Entries registered since the last Update, in the same layout as handleTip. Update merges
    /// them into handleTip at the start of its next run and then empties this dictionary.
    /// </summary>
    private Dictionary<PanelBase, Dictionary<GameObject, object[]>> waitHandles = new Dictionary<PanelBase, Dictionary<GameObject, object[]>>();
    /// <summary>
    /// Template that is cloned when a target has no "hotTips" child yet.
    /// </summary>
    private GameObject gameHotTips;
    /// <summary>
    /// Template that OnCreateMessage clones for each floating message.
    /// </summary>
    private GameObject messageObj;
    /// <summary>
    /// Template that OnCheckLockState clones when a target has no "gameFunLock" child yet.
    /// </summary>
    private GameObject gameFunLock;

    /// <summary>
    /// The three templates must be found here before any of the handlers below run, because each
    /// handler clones from them.
    /// </summary>
    public override void OnStart()
    {
        gameHotTips = CommonGameObject.GetChild(rootObj, "hotTips");
        messageObj = CommonGameObject.GetChild(rootObj, "message");
        gameFunLock = CommonGameObject.GetChild(rootObj, "funLock");
        RegisterEvent(GameEventID.GECheckGameFunLockState, OnCheckLockState);
        RegisterEvent(GameEventID.GECreateNewMessage, OnCreateMessage);
        RegisterEvent(GameEventID.GERegisterHotTips, OnRegisterHotTips);
        RegisterEvent(GameEventID.GEUnRegisterHotTips, OnUnRegisterHotTips);
    }

    /// <summary>
    /// Event parameters: the target object, the function id, a flag passed through to
    /// FunOpenProvider, and an optional fourth object[] holding a width and height scale.
    /// </summary>
    public void OnCheckLockState(ClientEvent e)
    {
        GameObject obj = e.GetParameter<GameObject>(0);
        int funId = e.GetParameter<int>(1);
        bool showTips = e.GetParameter<bool>(2);
        // Defaults to an empty array, so a three-parameter event skips the scaling step.
        object[] args = new object[] { };
        if (e.GetParametersCout() >= 4) args = e.GetParameter<object[]>(3);
        GameObject go = CommonGameObject.GetChild(obj, "gameFunLock");
        // When the function is open, any existing lock cover is hidden rather than destroyed, so a
        // later check can reuse it.
        if (FunOpenProvider.Instance.GetFunIsOpenByFunId(funId, showTips))
        {
            if (go != null) go.SetActive(false);
        }
        else
        {
            // The cover is found by its child name, so naming the clone "gameFunLock" keeps
            // repeated checks from stacking a second cover on the same target.
            if (go == null)
            {
                go = GameUtil.CreateGameObject(gameFunLock);
                go.name = "gameFunLock";
                GameUtil.SetParentGo(go, obj);
                go.SetActive(true);
                // Scale is applied only when the cover is first created, from args[0] and args[1]
                // read as floats. For example, { 2f, 0.5f } gives a localScale of (2, 0.5, 1). A
                // later check that finds the existing cover leaves its scale unchanged.
                if (args.Length > 0)
                {
                    var width = (float)args[0];
                    var height = (float)args[1];
                    go.transform.localScale = new Vector3(width, height, 1);
                }
            }
            else go.SetActive(true);
        }
    }

    /// <summary>
    /// The single parameter is the message text. Each call creates an independent clone, so
    /// messages that arrive together appear as separate objects.
    /// </summary>
    public void OnCreateMessage(ClientEvent e)
    {
        string desc = e.GetParameter<string>(0);
        GameObject obj = GameUtil.CreateGameObject(messageObj);
        Text desctxt = CommonGameObject.GetChildComponent<Text>(obj, "Text");
        desctxt.text = desc;
        // Adds the clone to UIManager layer 2 before activating it.
        UIManager.instance.AddPerfabToLayer(obj, 2);
        obj.SetActive(true);
        // Both tweens use world position. If the clone starts at y = 300, it rises to 350 over 0.5
        // s. The inner tween reads the position again after the rise, so it moves from 350 to 350
        // over 1 s, which acts as a hold. The clone is then destroyed, about 1.5 s after it was
        // created.
        obj.transform.DOMoveY(obj.transform.position.y + 50, 0.5f).OnComplete(() =>
        {
            obj.transform.DOMoveY(obj.transform.position.y, 1).OnComplete(() =>
            {
                GameObject.Destroy(obj);
            });
        });
    }

    /// <summary>
    /// Runs each frame through the callback that OnShow registers. It first merges waiting entries,
    /// then asks each handler for its current answer and shows or hides the matching indicator.
    /// </summary>
    private void Update()
    {
        // Registrations land in waitHandles and are merged here, before handleTip is enumerated.
        // As a result, a registration event never adds to handleTip while the loop below is
        // walking it. A waiting entry replaces any entry already stored for the same panel and
        // target.
        foreach (var key in waitHandles)
        {
            foreach (var key2 in key.Value)
            {
                if (!handleTip.ContainsKey(key.Key))
                {
                    handleTip[key.Key] = new Dictionary<GameObject, object[]>();
                }
                handleTip[key.Key][key2.Key] = key2.Value;
            }
        }
        waitHandles.Clear();

        // Returns early when there are no entries, which skips the handler loop.
        if (handleTip.Count <= 0) return;
        foreach (var key in handleTip)
        {
            if (key.Value == null)
                continue;

            foreach (var key2 in key.Value)
            {
                if (key2.Value == null) continue;
                // The handler name is checked against hanedlers at registration time, so this
                // lookup finds the entry.
                var pair = hanedlers[(string)key2.Value[0]];
                // The handler gets a fresh array each frame: element 0 is its show/hide answer and
                // starts as false, and element 1 is the offset array given at registration.
                object[] data = new object[] { false, key2.Value[4] };
                pair.Value(data);
                // A true answer activates the indicator only on the change from not shown to
                // shown, so SetActive(true) is not repeated every frame.
                if ((bool)data[0])
                {
                    if (!(bool)key2.Value[1])
                    {
                        key2.Value[1] = true;
                        ((GameObject)key2.Value[3]).SetActive(true);
                    }
                }
                else
                {
                    // A false answer clears the shown flag. It hides the indicator unless the
                    // removed flag is set.
                    key2.Value[1] = false;
                    if (!(bool)key2.Value[2])
                    {
                        ((GameObject)key2.Value[3]).SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Event parameters: the owning panel, the target object, args = { handler name, x inset, y
    /// inset } with the insets read as floats, and an optional fourth object[] of offset data that
    /// is passed on to the handler.
    /// </summary>
    public void OnRegisterHotTips(ClientEvent e)
    {
        PanelBase panelName = e.GetParameter<PanelBase>(0);
        GameObject target = e.GetParameter<GameObject>(1);
        object[] args = e.GetParameter<object[]>(2);
        object[] offset = new object[] { };
        if (e.GetParametersCout() >= 4) offset = e.GetParameter<object[]>(3);
        string handleName = (string)args[0];
        // A target already waiting for this panel is ignored. Otherwise the panel's waiting
        // dictionary is created here, before the active-entry check below.
        if (waitHandles.ContainsKey(panelName))
        {
            if (waitHandles[panelName].ContainsKey(target))
            {
                return;
            }
        }
        else
        {
            waitHandles[panelName] = new Dictionary<GameObject, object[]>();
        }
        // A target that is already active is also ignored. Re-registering does nothing until the
        // target is unregistered.
        if (handleTip.ContainsKey(panelName) && handleTip[panelName].ContainsKey(target))
        {
            return;
        }
        // An unknown handler name is logged with the panel's root object name, and no indicator is
        // created.
        if (!hanedlers.ContainsKey(handleName))
        {
            CommonDebugLog.LogError(
                string.Format("RegisterHotTips 没有注册对应逻辑函数：panelName = {0}", panelName.RootObj.name));
            return;
        }
        // An existing "hotTips" child on the target is reused, and only a missing one is cloned
        // and parented.
        GameObject hot = CommonGameObject.GetChild(target, "hotTips");
        if (hot == null)
        {
            hot = GameUtil.CreateGameObject(gameHotTips);
            hot.name = "hotTips";
            GameUtil.SetParentGo(hot, target);
        }
        // New entries start as not shown and not removed. Update will show the indicator only when
        // the handler first answers true.
        waitHandles[panelName][target] = new object[] { handleName, false, false, hot, offset };
        var arg1 = (float)args[1];
        var arg2 = (float)args[2];
        // Places the indicator near the target's top-right corner using both sizeDelta values,
        // moved by the insets plus 8. Example: a 200x100 target, a 20x20 indicator and zero insets
        // give x = 100 - 10 - 0 + 8 = 98 and y = 50 - 10 - 0 + 8 = 48. Larger insets move the
        // indicator toward the centre.
        hot.transform.localPosition = new Vector3(
            target.GetComponent<RectTransform>().sizeDelta.x / 2 - hot.GetComponent<RectTransform>().sizeDelta.x / 2 - arg1 + 8,
            target.GetComponent<RectTransform>().sizeDelta.y / 2 - hot.GetComponent<RectTransform>().sizeDelta.y / 2 - arg2 + 8, 0);
    }

    /// <summary>
    /// With only the panel parameter, it hides and clears every entry of that panel, both active
    /// and waiting. With a second parameter, it removes only that target's entries.
    /// </summary>
    public void OnUnRegisterHotTips(ClientEvent e)
    {
        PanelBase panelName = e.GetParameter<PanelBase>(0);
        if (e.GetParametersCout() == 1)
        {
            if (handleTip.ContainsKey(panelName))
            {
                foreach (var key in handleTip[panelName])
                {
                    RemoveHotTips(key.Value);
                }
                // The panel keys stay in both dictionaries with empty inner dictionaries, so a
                // later registration for the panel reuses them.
                handleTip[panelName].Clear();
            }
            if (waitHandles.ContainsKey(panelName))
            {
                foreach (var key in waitHandles[panelName])
                {
                    RemoveHotTips(key.Value);
                }
                waitHandles[panelName].Clear();
            }
        }
        else
        {
            GameObject target = e.GetParameter<GameObject>(1);
            if (handleTip.ContainsKey(panelName))
            {
                var dict = handleTip[panelName];
                if (dict.ContainsKey(target))
                {
                    // Sets the removed flag on the entry array before it is dropped, along with
                    // hiding the indicator.
                    dict[target][2] = true;
                    RemoveHotTips(dict[target]);
                    dict.Remove(target);
                }
            }
            if (waitHandles.ContainsKey(panelName))
            {
                var dict = waitHandles[panelName];
                if (dict.ContainsKey(target))
                {
                    dict[target][2] = true;
                    RemoveHotTips(dict[target]);
                    dict.Remove(target);
                }
            }
        }
    }

    /// <summary>
    /// Only deactivates the indicator, which stays parented to its target. OnRegisterHotTips finds
    /// it by name and reuses it on the next registration.
    /// </summary>
    private void RemoveHotTips(object[] info)
    {
        ((GameObject)info[3]).SetActive(false);
    }


    /// <summary>
    /// Wraps the action and stores it under the code. Registering the same code again replaces the
    /// earlier handler.
    /// </summary>
    private void RegisterTipsEvent(string code, Action<object[]> action)
    {
        Action<object[]> a = (object[] e) => { action(e); };
        var obj = new KeyValuePair<bool, Action<object[]>>(false, a);
        hanedlers[code] = obj;
    }

    /// <summary>
    /// Handlers are registered here rather than in OnStart. Until this runs, hanedlers is empty and
    /// every hot-tip registration fails with the error log.
    /// </summary>
    public override void OnShow()
    {
        RegisterTipsEvent(StringKey.MAIN_TIPS, GetMainTips);
        RegisterTipsEvent(StringKey.MAIN_FORMATION_TIPS, GetFormationTips);
        RegisterTipsEvent(StringKey.MAIN_BAG_TIPS, GetBagTips);
        RegisterTipsEvent(StringKey.MAIN_WUGONG_TIPS, GetWugongTips);
        RegisterTipsEvent(StringKey.MAIN_DUNGEON_TIPS, GetDungeonTips);
        RegisterTipsEvent(StringKey.MAIN_MENPAI_TIPS, GetMenpaiTips);

        RegisterTipsEvent(StringKey.FORMATION_HERO_TIPS, GetHeroTipsByPos);
        RegisterTipsEvent(StringKey.FORMATION_QZ_TIPS, GetMainQZTips);
        RegisterTipsEvent(StringKey.FORMATION_DJ_TIPS, GetMainDJTips);
        RegisterTipsEvent(StringKey.FORMATION_EQUIP_ONE_TIPS, GetWearEquipTipsByPos);
        RegisterTipsEvent(StringKey.FORMATION_DJ_ONE_TIPS, GetDianjiOneTips);
        RegisterTipsEvent(StringKey.FORMATION_QZ_ONE_TYPE_TIPS, GetQizhenOneTypeTips);
        RegisterTipsEvent(StringKey.FORMATION_QZ_ONE_TIPS, GetQizhenOneTips);

        RegisterTipsEvent(StringKey.BAG_WUGONG_ONE_TIPS, GetBagWugongOneTips);
        RegisterTipsEvent(StringKey.BAG_WUGONG_ONE_STUDY_TIPS, GetBagWugongOneStudyTips);
        RegisterTipsEvent(StringKey.BAG_WUGONG_ONE_JJ_TIPS, GetBagWugongOneJjTips);
        RegisterTipsEvent(StringKey.BAG_FRAG_ONE_TIPS, GetBagFragOneTips);

        RegisterTipsEvent(StringKey.WUGONG_ONE_TIPS, GetWugongOneTips);
        RegisterTipsEvent(StringKey.WUGONG_ONE_LV_TIPS, GetWugongOneLvTips);
        RegisterTipsEvent(StringKey.WUGONG_ONE_LV10_TIPS, GetWugongOneLv10Tips);
        RegisterTipsEvent(StringKey.WUGONG_ONE_TUPO_TIPS, GetWugongOneTupoTips);
        RegisterTipsEvent(StringKey.WUGONG_ONE_ZS_TIPS, GetWugongOneZsTips);
        RegisterTipsEvent(StringKey.WUGONG_ONE_JJ_TIPS, GetWugongOneJjTips);

        RegisterTipsEvent(StringKey.DUNGEON_LEVEL_REWARD_TIPS, GetDungeonLevelRewardTips);
        RegisterTipsEvent(StringKey.DUNGEON_FAST_BATTLE_TIPS, GetDungeonFastBattleTips);
        RegisterTipsEvent(StringKey.DUNGEON_REWARD_TIPS, GetDungeonRewardTips);

        RegisterTipsEvent(StringKey.ADS_TIPS, GetAdsTips);
        RegisterTipsEvent(StringKey.SIGN_TIPS, GetSignTips);
        RegisterTipsEvent(StringKey.MAIL_TIPS, GetMailTips);
        RegisterTipsEvent(StringKey.TASK_TIPS, GetTaskTips);
        RegisterTipsEvent(StringKey.TASK_DAILY_TIPS, GetTaskDailyTips);
        RegisterTipsEvent(StringKey.TASK_TOTAL_TIPS, GetTaskAllTips);
        RegisterTipsEvent(StringKey.CHAT_TIPS, GetChatTips);
        RegisterTipsEvent(StringKey.CHAT_WORLD_TIPS, GetChatWorldTips);
        RegisterTipsEvent(StringKey.CHAT_GUILD_TIPS, GetChatGuildTips);

        RegisterTipsEvent(StringKey.ACTIVITY_NEW_LOGIN, GetActivityNewLoginTips);
        RegisterTipsEvent(StringKey.ACTIVITY_KE_ZHAN, GetActivityKezhanTips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_LOGIN, GetActivitySevenDayTips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY1, GetActivitySevenDay1Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY2, GetActivitySevenDay2Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY3, GetActivitySevenDay3Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY4, GetActivitySevenDay4Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY5, GetActivitySevenDay5Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY6, GetActivitySevenDay6Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_DAY7, GetActivitySevenDay7Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_TAB1, GetActivitySevenTab1Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_TAB2, GetActivitySevenTab2Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_TAB3, GetActivitySevenTab3Tips);
        RegisterTipsEvent(StringKey.ACTIVITY_SEVEN_TAB4, GetActivitySevenTab4Tips);

        RegisterTipsEvent(StringKey.HUODONG_TIPS, GetHuodongTips);
        RegisterTipsEvent(StringKey.HUODONG_TAB1_TIPS, GetHuodongTab1Tips);
        RegisterTipsEvent(StringKey.HUODONG_TAB2_TIPS, GetHuodongTab2Tips);
        RegisterTipsEvent(StringKey.HUODONG_TAB3_TIPS, GetHuodongTab3Tips);
        RegisterTipsEvent(StringKey.HUODONG_TAB4_TIPS, GetHuodongTab4Tips);
        RegisterTipsEvent(StringKey.HUODONG_TAB5_TIPS, GetHuodongTab5Tips);
        RegisterTipsEvent(StringKey.HUODONG_TAB6_TIPS, GetHuodongTab6Tips);

        RegisterTipsEvent(StringKey.CALL_TIPS, GetCallTips);
        RegisterTipsEvent(StringKey.WGDUNGEON_TIPS, GetWgDungeonTips);
        RegisterTipsEvent(StringKey.ARENA_TIPS, GetArenaTips);
        RegisterTipsEvent(StringKey.HUSONG_TIPS, GetHusongTips);
        RegisterTipsEvent(StringKey.BOSS_TIPS, GetBossTips);
        RegisterTipsEvent(StringKey.DAILYNGEON_TIPS, GetDailyDungeonTips);
        RegisterTipsEvent(StringKey.GUILD_TIPS, GetGuildTips);
        RegisterTipsEvent(StringKey.TOWER_TIPS, GetTowerTips);
        RegisterTipsEvent(StringKey.CALL_NORMAL_TIPS, GetCallNormalTips);
        RegisterTipsEvent(StringKey.CALL_HIGH_TIPS, GetCallHighTips);
        RegisterTipsEvent(StringKey.MENPAI_PVP_TIPS, GetMenpaiPvpTips);
        RegisterTipsEvent(StringKey.MENPAI_XIULIAN_TIPS, GetMenpaiXiulianTips);

        // Hooks Update into the panel's per-frame updates. This is what drives the merge and the
        // show/hide pass.
        RegisterUpdate(() => { Update(); });
    }


    /// <summary>
    /// Each handler below passes the shared { answer, offset } array unchanged to a HotTipManager
    /// method. Update reads element 0 after the call as the show/hide decision.
    /// </summary>
    private void GetMainTips(object[] info)
    {
        HotTipManager.GetMainTips(info);
    }

    private void GetFormationTips(object[] info)
    {
        HotTipManager.GetFormationTips(info);
    }
    private void GetBagTips(object[] info)
    {
        HotTipManager.GetBagTips(info);
    }
    private void GetWugongTips(object[] info)
    {
        HotTipManager.GetWugongTips(info);
    }
    private void GetMenpaiTips(object[] info)
    {
        HotTipManager.GetMenpaiTips(info);
    }
    private void GetDungeonTips(object[] info)
    {
        HotTipManager.GetDungeonTips(info);
    }
    /// <summary>
    /// This handler is registered under FORMATION_HERO_TIPS but calls HotTipManager.GetEquipsTips.
    /// </summary>
    private void GetHeroTipsByPos(object[] info)
    {
        HotTipManager.GetEquipsTips(info);
    }
    private void GetMainQZTips(object[] info)
    {
        HotTipManager.GetQzMainTips(info);
    }

    private void GetMainDJTips(object[] info)
    {
        HotTipManager.GetDianjiMainTips(info);
    }

    private void GetWearEquipTipsByPos(object[] info)
    {
        HotTipManager.GetWearEquipTipsByPos(info);
    }
    private void GetDianjiOneTips(object[] info)
    {
        HotTipManager.GetDianjiOneTips(info);
    }

    /// <summary>
    /// This handler is registered under FORMATION_QZ_ONE_TYPE_TIPS but calls
    /// HotTipManager.GetQizhenPageTips.
    /// </summary>
    private void GetQizhenOneTypeTips(object[] info)
    {
        HotTipManager.GetQizhenPageTips(info);
    }

    private void GetQizhenOneTips(object[] info)
    {
        HotTipManager.GetQizhenOneTips(info);
    }

    /// <summary>
    /// The bag handlers call HotTipManager methods whose names drop the "One" part, such as
    /// GetBagWugongTips and GetBagFragTips.
    /// </summary>
    private void GetBagWugongOneTips(object[] info)
    {
        HotTipManager.GetBagWugongTips(info);
    }
    private void GetBagWugongOneStudyTips(object[] info)
    {
        HotTipManager.GetBagWugongStudyTips(info);
    }
    private void GetBagWugongOneJjTips(object[] info)
    {
        HotTipManager.GetBagWugongJjTips(info);
    }
    private void GetBagFragOneTips(object[] info)
    {
        HotTipManager.GetBagFragTips(info);
    }
    private void GetWugongOneTips(object[] info)
    {
        HotTipManager.GetWugongOneTips(info);
    }
    private void GetWugongOneLvTips(object[] info)
    {
        HotTipManager.GetWugongLvTips(info);
    }
    private void GetWugongOneLv10Tips(object[] info)
    {
        HotTipManager.GetWugongLv10Tips(info);
    }
    private void GetWugongOneTupoTips(object[] info)
    {
        HotTipManager.GetWugongTupoTips(info);
    }
    private void GetWugongOneZsTips(object[] info)
    {
        HotTipManager.GetWugongZsTips(info);
    }
    private void GetWugongOneJjTips(object[] info)
    {
        // The Jj handler calls HotTipManager.GetWugongJingjieTips.
        HotTipManager.GetWugongJingjieTips(info);
    }
    private void GetDungeonLevelRewardTips(object[] info)
    {
        HotTipManager.GetDungeonLevelRewardTips(info);
    }
    private void GetDungeonFastBattleTips(object[] info)
    {
        HotTipManager.GetDungeonFastBattleTips(info);
    }
    private void GetDungeonRewardTips(object[] info)
    {
        HotTipManager.GetDungeonRewardTips(info);
    }
    private void GetAdsTips(object[] info)
    {
        HotTipManager.GetAdsTips(info);
    }
    private void GetSignTips(object[] info)
    {
        HotTipManager.GetSignTips(info);
    }
    private void GetMailTips(object[] info)
    {
        HotTipManager.GetMailTips(info);
    }
    private void GetTaskTips(object[] info)
    {
        HotTipManager.GetTaskTips(info);
    }
    private void GetTaskDailyTips(object[] info)
    {
        HotTipManager.GetTaskDailyTips(info);
    }
    /// <summary>
    /// Registered under TASK_TOTAL_TIPS, this handler calls HotTipManager.GetTaskAllTips.
    /// </summary>
    private void GetTaskAllTips(object[] info)
    {
        HotTipManager.GetTaskAllTips(info);
    }
    private void GetChatTips(object[] info)
    {
        HotTipManager.GetChatTips(info);
    }
    private void GetChatWorldTips(object[] info)
    {
        HotTipManager.GetChatWorldTips(info);
    }
    private void GetChatGuildTips(object[] info)
    {
        HotTipManager.GetChatGuildTips(info);
    }
    private void GetActivityNewLoginTips(object[] info)
    {
        HotTipManager.GetActivityNewLoginTips(info);
    }
    private void GetActivityKezhanTips(object[] info)
    {
        HotTipManager.GetActivityKezhanTips(info);
    }
    /// <summary>
    /// Registered under ACTIVITY_SEVEN_LOGIN, this handler calls GetActivitySevenDayTips. Each day
    /// and tab handler below is registered under its own ACTIVITY_SEVEN key.
    /// </summary>
    private void GetActivitySevenDayTips(object[] info)
    {
        HotTipManager.GetActivitySevenDayTips(info);
    }
    private void GetActivitySevenDay1Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay1Tips(info);
    }
    private void GetActivitySevenDay2Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay2Tips(info);
    }
    private void GetActivitySevenDay3Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay3Tips(info);
    }
    private void GetActivitySevenDay4Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay4Tips(info);
    }
    private void GetActivitySevenDay5Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay5Tips(info);
    }
    private void GetActivitySevenDay6Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay6Tips(info);
    }
    private void GetActivitySevenDay7Tips(object[] info)
    {
        HotTipManager.GetActivitySevenDay7Tips(info);
    }
    private void GetActivitySevenTab1Tips(object[] info)
    {
        HotTipManager.GetActivitySevenTab1Tips(info);
    }
    private void GetActivitySevenTab2Tips(object[] info)
    {
        HotTipManager.GetActivitySevenTab2Tips(info);
    }
    private void GetActivitySevenTab3Tips(object[] info)
    {
        HotTipManager.GetActivitySevenTab3Tips(info);
    }
    private void GetActivitySevenTab4Tips(object[] info)
    {
        HotTipManager.GetActivitySevenTab4Tips(info);
    }
    /// <summary>
    /// The Huodong handlers map one-to-one onto HotTipManager methods with the same names, one for
    /// each registered tab key.
    /// </summary>
    private void GetHuodongTips(object[] info)
    {
        HotTipManager.GetHuodongTips(info);
    }
    private void GetHuodongTab1Tips(object[] info)
    {
        HotTipManager.GetHuodongTab1Tips(info);
    }
    private void GetHuodongTab2Tips(object[] info)
    {
        HotTipManager.GetHuodongTab2Tips(info);
    }
    private void GetHuodongTab3Tips(object[] info)
    {
        HotTipManager.GetHuodongTab3Tips(info);
    }
    private void GetHuodongTab4Tips(object[] info)
    {
        HotTipManager.GetHuodongTab4Tips(info);
    }
    private void GetHuodongTab5Tips(object[] info)
    {
        HotTipManager.GetHuodongTab5Tips(info);
    }
    private void GetHuodongTab6Tips(object[] info)
    {
        HotTipManager.GetHuodongTab6Tips(info);
    }
    private void GetCallTips(object[] info)
    {
        HotTipManager.GetCallTips(info);
    }
    private void GetWgDungeonTips(object[] info)
    {
        HotTipManager.GetWgDungeonTips(info);
    }
    private void GetArenaTips(object[] info)
    {
        HotTipManager.GetArenaTips(info);
    }
    private void GetHusongTips(object[] info)
    {
        HotTipManager.GetHusongTips(info);
    }
    private void GetBossTips(object[] info)
    {
        HotTipManager.GetBossTips(info);
    }
    /// <summary>
    /// Registered under DAILYNGEON_TIPS, this handler calls HotTipManager.GetDailyDungeonTips.
    /// </summary>
    private void GetDailyDungeonTips(object[] info)
    {
        HotTipManager.GetDailyDungeonTips(info);
    }
    private void GetGuildTips(object[] info)
    {
        HotTipManager.GetGuildTips(info);
    }
    private void GetTowerTips(object[] info)
    {
        HotTipManager.GetTowerTips(info);
    }
    private void GetCallNormalTips(object[] info)
    {
        HotTipManager.GetCallNormalTips(info);
    }
    private void GetCallHighTips(object[] info)
    {
        HotTipManager.GetCallHighTips(info);
    }
    private void GetMenpaiPvpTips(object[] info)
    {
        HotTipManager.GetMenpaiPvpTips(info);
    }
    /// <summary>
    /// Registered under MENPAI_XIULIAN_TIPS, this is the last handler that OnShow registers.
    /// </summary>
    private void GetMenpaiXiulianTips(object[] info)
    {
        HotTipManager.GetMenpaiXiulianTips(info);
    }
}
