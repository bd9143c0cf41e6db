/*
 * Runs a scripted tutorial. On show it loads an ordered list of guide configs for the id in
 * args[0] and starts GuideStep as a coroutine, which handles one config at a time according to its
 * type. Click, dialog, delay and drag steps each run as a separate coroutine and signal completion
 * through the shared stepContinue flag, which GuideStep polls each frame and then clears. A step
 * can instead defer completion until a matching GEGuideStateUpdate event arrives, using the name
 * and info that CheckClickState records in waitInfo. Highlighted targets are copies of other
 * panels' objects placed on this panel above a colour mask, and they are destroyed when the next
 * step begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using view;
using UObject = UnityEngine.Object;

public class GuidePanel : PanelBase
{
    /// <summary>
    /// Caches the child objects the steps reuse. It also wires the skip button, and wires the
    /// dialog box so that a click on it ends the current dialog step. GEGuideStateUpdate is routed
    /// to OnGuideEvent, which finishes steps that are waiting on game state.
    /// </summary>
    public override void OnStart()
    {
        this.mask = CommonGameObject.GetChild(this.rootObj, "mask");
        this.click = CommonGameObject.GetChild(this.rootObj, "click");
        this.anim = CommonGameObject.GetChild(this.rootObj, "anim");
        this.animPanel = CommonGameObject.GetChild(this.anim, "panel");
        this.moveHand = CommonGameObject.GetChild(this.anim, "hand");
        this.dialog = CommonGameObject.GetChild(this.rootObj, "dialog");
        this.dialogText = CommonGameObject.GetChildComponent<Text>(this.dialog, "Text");
        this.btnSkip = CommonGameObject.GetChild(this.rootObj, "btnSkip");
        base.AddButtonClick(this.btnSkip, new Action<GameObject>(this.OnSkipBtnClick));
        base.AddButtonClick(this.dialog, new Action<GameObject>(this.OnGuideStep));
        base.RegisterEvent(GameEventID.GEGuideStateUpdate, new Action<ClientEvent>(this.OnGuideEvent));
    }

    /// <summary>
    /// args[0] must be the guide id as an int. The coroutine handle is kept in co so that skipping
    /// can stop the sequence.
    /// </summary>
    public override void OnShow()
    {
        this.guides = Singleton<GuideProvider>.Instance.LoadGuidesById((int)this.args[0]);
        this.co = SingletonMono<CorountineCaller>.Instance.Call(this.GuideStep());
    }

    /// <summary>
    /// Also called with null by GuideStep once the last step finishes, so finishing and skipping
    /// follow the same path. The optional args[1] is an Action run before the guide view is passed
    /// to ShowView with false.
    /// </summary>
    private void OnSkipBtnClick(GameObject go)
    {
        if (this.args != null && this.args.Length >= 2)
        {
            ((Action)this.args[1])();
        }

        SingletonMono<CorountineCaller>.Instance.Stop(this.co);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuide, false, null, null);
    }

    /// <summary>
    /// Dialog click handler, also called directly when a click or drag target cannot be found so
    /// the sequence moves on. Killing the typing tween without completing it leaves the text as far
    /// as it got, and the same click ends the step.
    /// </summary>
    private void OnGuideStep(GameObject go)
    {
        if (this.dialogSequence != null)
        {
            this.dialogSequence.Pause<Sequence>();
            this.dialogSequence.Kill(false);
        }
        this.dialogSequence = null;
        this.stepContinue = true;
    }

    /// <summary>
    /// Completes a step that CheckClickState put on hold. The event's first parameter must equal
    /// the recorded waitName and its second the recorded info, both compared as strings. On a
    /// match, the loading view shown for "net" waits is passed to ShowView with false. The mask is
    /// darkened again, the wait is cleared and the step is released.
    /// </summary>
    private void OnGuideEvent(ClientEvent e)
    {
        string waitName = e.GetParameter<string>(0);
        string info = e.GetParameter<string>(1);
        CommonDebugLog.Log("OnGuideEvent clientevent>>>> waitName = " + waitName + ", info = " + info);
        if (this.waitInfo.ContainsKey("waitName"))
        {
            CommonDebugLog.Log("OnGuideEvent waitInfo--- waitName = " + this.waitInfo["waitName"]);
        }
        if (this.waitInfo.ContainsKey("info"))
        {
            CommonDebugLog.Log("OnGuideEvent waitInfo---- info = " + this.waitInfo["info"]);
        }
        if (this.waitInfo.ContainsKey("waitName") &&
            this.waitInfo["waitName"].Equals(waitName) &&
            this.waitInfo.ContainsKey("info") &&
            this.waitInfo["info"].Equals(info)
        ) {
            if (waitName.Equals("net"))
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, false, null, null);
            }
            this.UpdateUIState(true, false);
            this.waitInfo.Clear();
            this.stepContinue = true;
        }
    }

    /// <summary>
    /// Main sequence. Each iteration first destroys the copies, hand and hand tween left from the
    /// previous step, because the step coroutines only deactivate them. It then resets the retry
    /// counter and starts the handler for the config type. Types 3 and 4 finish at once, and any
    /// other unlisted type leaves the loop waiting until something else sets stepContinue. After
    /// each step it hides the dialog and reports the string "playerId_guideId" through
    /// Util.onTalkingDataGuideInfo.
    /// </summary>
    private IEnumerator GuideStep()
    {
        CommonDebugLog.Log(string.Format("begin GuideStep {0}",  this.guides.Count));
        for (int i = 0; i < this.guides.Count; i++)
        {
            if (this.currentGuideObj != null)
            {
                UObject.Destroy(this.currentGuideObj);
                this.currentGuideObj = null;
            }
            if (this.handGuideObj != null)
            {
                UObject.Destroy(this.handGuideObj);
                this.handGuideObj = null;
            }
            if (this.endGuideObj)
            {
                UObject.Destroy(this.endGuideObj);
                this.endGuideObj = null;
            }
            if (this.moveHandQuence != null)
            {
                this.moveHandQuence.Kill(false);
                this.moveHandQuence = null;
            }
            if (this.moveHandObj != null)
            {
                UObject.Destroy(this.moveHandObj);
                this.moveHandObj = null;
            }
            this.waitTimes = 0;
            CommonDebugLog.Log(string.Format("-----Step---Guide id = {0}---guideType = {1}----", this.guides[i].id, this.guides[i].type));
            if (this.guides[i].type == 1)
            {
                SingletonMono<CorountineCaller>.Instance.Call(this.ShowClickStep(this.guides[i]));
            }
            else if (this.guides[i].type == 2)
            {
                SingletonMono<CorountineCaller>.Instance.Call(this.ShowDialogStep(this.guides[i]));
            }
            else if (this.guides[i].type == 3 || this.guides[i].type == 4)
            {
                this.stepContinue = true;
            }
            else if (this.guides[i].type == 5)
            {
                SingletonMono<CorountineCaller>.Instance.Call(this.DelayTimeStep(this.guides[i]));
            }
            else if (this.guides[i].type == 6)
            {
                SingletonMono<CorountineCaller>.Instance.Call(this.ShowMoveStep(this.guides[i]));
            }
            // WaitForSeconds(0) yields about once per frame, so this is a per-frame poll of the
            // shared flag.
            while (!this.stepContinue)
            {
                yield return new WaitForSeconds(0f);
            }
            // The flag must be cleared here, or the next step would see it still set and be
            // skipped at once.
            this.stepContinue = false;
            this.dialog.SetActive(false);
            Util.onTalkingDataGuideInfo(Singleton<PlayerManager>.Instance.GetPlayerId() + "_" + this.guides[i].id);
        }
        this.OnSkipBtnClick(null);
        yield break;
    }

    /// <summary>
    /// cfg.param holds milliseconds, so "1500" clears the mask for 1.5 seconds. The mask is
    /// darkened again before the step completes.
    /// </summary>
    private IEnumerator DelayTimeStep(GuideCfg cfg)
    {
        this.UpdateUIState(false, false);
        yield return new WaitForSeconds(int.Parse(cfg.param) / 1000f);
        this.UpdateUIState(true, false);
        this.stepContinue = true;
        yield break;
    }

    /// <summary>
    /// Types cfg.param into the dialog box. If cfg.param1 is non-empty, it holds up to three
    /// ':'-separated indices into the MenpaiProvider wugong list. The name of each indexed entry
    /// fills {0}, {1} and {2} of the text in order. With more than three indices the text is used
    /// unformatted.
    /// </summary>
    private IEnumerator ShowDialogStep(GuideCfg cfg)
    {
        this.dialog.SetActive(true);
        this.dialogText.text = "";
        this.dialogSequence = DOTween.Sequence();
        string str = cfg.param;
        this.UpdateUIState(true, false);
        if (cfg.param1.Length > 0)
        {
            char[] separator = new char[]
            {
                ':'
            };
            string[] array = cfg.param1.Split(separator);
            List<int> menpaiWugongInfos = Singleton<MenpaiProvider>.GetInstance().GetMenpaiWugongInfos();
            if (array.Length == 1)
            {
                str = string.Format(str, Singleton<WugongProvider>.Instance.GetConfById(menpaiWugongInfos[Convert.ToInt32(array[0])]).name);
            }
            else if (array.Length == 2)
            {
                str = string.Format(str,
                    Singleton<WugongProvider>.Instance.GetConfById(menpaiWugongInfos[Convert.ToInt32(array[0])]).name,
                    Singleton<WugongProvider>.Instance.GetConfById(menpaiWugongInfos[Convert.ToInt32(array[1])]).name
                );
            }
            else if (array.Length == 3)
            {
                str = string.Format(str,
                    Singleton<WugongProvider>.Instance.GetConfById(menpaiWugongInfos[Convert.ToInt32(array[0])]).name,
                    Singleton<WugongProvider>.Instance.GetConfById(menpaiWugongInfos[Convert.ToInt32(array[1])]).name,
                    Singleton<WugongProvider>.Instance.GetConfById(menpaiWugongInfos[Convert.ToInt32(array[2])]).name
                );
            }
        }
        // The duration is str.Length / 15 in integer arithmetic before the float cast. A
        // 40-character line therefore types over 2 seconds, and one shorter than 15 characters
        // gets 0. On completion the sequence kills itself and nulls the field, so OnGuideStep
        // finds nothing left to kill.
        this.dialogSequence.Append(this.dialogText.DOText(str, (float)(str.Length / 15), true, ScrambleMode.None, null)
           .SetEase(Ease.Linear))
           .OnComplete(delegate
           {
            this.dialogSequence.Pause<Sequence>();
            this.dialogSequence.Kill(false);
            this.dialogSequence = null;
           });
        // Only a click on the dialog, or another step setting the flag, ends this wait. The end of
        // the typing does not.
        while (!this.stepContinue)
        {
            yield return new WaitForSeconds(0f);
        }
        this.dialog.SetActive(false);
        yield break;
    }

    /// <summary>
    /// cfg.param is "panelName:childPath[:layoutPath]". The panel is looked up by name and retried
    /// every 0.1 s by a fresh coroutine. After 30 attempts, about 3 seconds, OnCloseButtonClick is
    /// called instead. waitTimes is reset only by GuideStep, so the retries of one step share the
    /// count.
    /// </summary>
    private IEnumerator ShowClickStep(GuideCfg cfg)
    {
        char[] separator = new char[]
        {
            ':'
        };
        string[] array = cfg.param.Split(separator);
        PanelBase panel = Singleton<IL_UIManager>.Instance.GetPanelByName(array[0]);
        if (panel == null)
        {
            yield return new WaitForSeconds(0.1f);
            this.waitTimes++;
            if (this.waitTimes >= 30)
            {
                this.OnCloseButtonClick(null);
            }
            else
            {
                SingletonMono<CorountineCaller>.Instance.Call(this.ShowClickStep(cfg));
            }
        }
        else
        {
            GameObject tmpGo = null;
            // An empty param4, or "mask", selects the child straight from the path. "bag_wugong"
            // appends the Item1 of the first WUGONG entry in the player's item list to the path.
            // Any other param4 value finds no target, so the step logs an error and moves on.
            if (cfg.param4.Length > 0 && !cfg.param4.Equals("mask"))
            {
                if (cfg.param4.Equals("bag_wugong"))
                {
                    tmpGo = CommonGameObject.GetChild(panel.RootObj, array[1] + Singleton<PlayerManager>.Instance.GetItemListByType(ItemType.WUGONG, -1)[0].Item1);
                }
            }
            else
            {
                tmpGo = CommonGameObject.GetChild(panel.RootObj, array[1]);
            }
            if (tmpGo)
            {
                // The mask stays dark unless param4 contains "mask", in which case it is made
                // transparent.
                this.UpdateUIState(!cfg.param4.Contains("mask"), false);
                if (array.Length >= 3)
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(CommonGameObject.GetChildComponent<RectTransform>(panel.RootObj, array[2]));
                }
                // The copy is given the target's world position and scale so that it covers the
                // original on screen. The layout rebuild above runs first so that the position
                // read here is current.
                this.currentGuideObj = GameUtil.CreateAndInitItem(this.rootObj, tmpGo, null);
                this.currentGuideObj.transform.localScale = tmpGo.transform.localScale;
                this.currentGuideObj.transform.position = tmpGo.transform.position;
                this.handGuideObj = GameUtil.CreateAndInitItem(this.rootObj, this.click, null);
                this.handGuideObj.transform.position = tmpGo.transform.position;
                this.Relocation(this.handGuideObj, cfg.pos_offset);
                GameObject tip = CommonGameObject.GetChild(this.handGuideObj, "tip");
                Text tipText = CommonGameObject.GetChildComponent<Text>(tip, "Text");
                GameObject btn = CommonGameObject.GetChild(this.handGuideObj, "clickBtn");
                // The tip is shifted from its prefab position: "1" moves it up 120, "2" right 225,
                // "3" down 120 and "4" left 225. Any other value leaves it in place.
                if (cfg.param1 == "1")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y + 120f, 0f);
                }
                else if (cfg.param1 == "2")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x + 225f, tip.transform.localPosition.y, 0f);
                }
                else if (cfg.param1 == "3")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y - 120f, 0f);
                }
                else if (cfg.param1 == "4")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x - 225f, tip.transform.localPosition.y, 0f);
                }
                tipText.text = cfg.desc;
                // The hand's clickBtn carries the real target and config into HandGuideClick,
                // which forwards the click to the original button.
                base.AddButtonClick<Tuple<GameObject, GuideCfg>>(btn, new Action<GameObject, Tuple<GameObject, GuideCfg>>(this.HandGuideClick), new Tuple<GameObject, GuideCfg>(tmpGo, cfg));
                while (!this.stepContinue)
                {
                    yield return new WaitForSeconds(0f);
                }
                if (this.currentGuideObj)
                {
                    this.currentGuideObj.SetActive(false);
                }
                if (this.handGuideObj)
                {
                    this.handGuideObj.SetActive(false);
                }
            }
            else
            {
                CommonDebugLog.LogError("find target error panel = " + array[0] + ", target = " + array[1]);
                this.OnGuideStep(null);
            }
        }
        yield break;
    }

    /// <summary>
    /// offsetInfo is "x:y" in integers added to the world position, so "50:-30" moves the object 50
    /// right and 30 down. A null or empty value leaves it unchanged.
    /// </summary>
    private void Relocation(GameObject go, string offsetInfo)
    {
        if (offsetInfo == null || offsetInfo.Length <= 0)
        {
            return;
        }
        char[] separator = new char[]
        {
            ':'
        };
        string[] array = offsetInfo.Split(separator);
        go.transform.position = go.transform.position + new Vector3(int.Parse(array[0]), int.Parse(array[1]), 0f);
    }

    /// <summary>
    /// The wait state is set before the target's onClick runs, so an event raised by that handler
    /// can already match waitInfo. The original object must have a Button component.
    /// </summary>
    private void HandGuideClick(GameObject go, Tuple<GameObject, GuideCfg> info)
    {
        this.CheckClickState(info.Item2);
        info.Item1.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// Drag step. cfg.param names the panel and child to drag and cfg.param4 names the drop target,
    /// each as "panel:child[:layoutPath]". Both panels are retried with the same 0.1 s, 30-attempt
    /// limit as click steps.
    /// </summary>
    private IEnumerator ShowMoveStep(GuideCfg cfg)
    {
        char[] separator = new char[]
        {
            ':'
        };
        string[] startInfo = cfg.param.Split(separator);
        string[] endInfo = cfg.param4.Split(separator);
        PanelBase panel = Singleton<IL_UIManager>.Instance.GetPanelByName(startInfo[0]);
        PanelBase endPanel = Singleton<IL_UIManager>.Instance.GetPanelByName(endInfo[0]);
        if (panel == null || endPanel == null)
        {
            yield return new WaitForSeconds(0.1f);
            this.waitTimes++;
            if (this.waitTimes >= 30)
            {
                this.OnCloseButtonClick(null);
            }
            else
            {
                SingletonMono<CorountineCaller>.Instance.Call(this.ShowMoveStep(cfg));
            }
        }
        else
        {
            GameObject endGo = CommonGameObject.GetChild(endPanel.RootObj, endInfo[1]);
            GameObject tmpGo = CommonGameObject.GetChild(panel.RootObj, startInfo[1]);
            if (tmpGo && endGo)
            {
                this.UpdateUIState(true, false);
                if (startInfo.Length >= 3)
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(CommonGameObject.GetChildComponent<RectTransform>(panel.RootObj, startInfo[2]));
                }
                if (endInfo.Length >= 3)
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(CommonGameObject.GetChildComponent<RectTransform>(endPanel.RootObj, endInfo[2]));
                }
                this.endGuideObj = GameUtil.CreateAndInitItem(this.rootObj, endGo, null);
                this.endGuideObj.transform.localScale = endGo.transform.localScale;
                this.endGuideObj.transform.position = endGo.transform.position;
                this.endGuideObj.name = "endGuideObj";
                this.currentGuideObj = GameUtil.CreateAndInitItem(this.rootObj, tmpGo, null);
                this.currentGuideObj.transform.localScale = tmpGo.transform.localScale;
                this.currentGuideObj.transform.position = tmpGo.transform.position;
                this.currentGuideObj.name = "currentGuideObj";
                this.handGuideObj = GameUtil.CreateAndInitItem(this.rootObj, this.click, null);
                this.handGuideObj.transform.position = tmpGo.transform.position;
                this.Relocation(this.handGuideObj, cfg.pos_offset);

                // The animated hand sits 60 right and 60 below each copy. It glides to the drop
                // target in 0.6 s, pauses 0.5 s, snaps back in 0.1 s and pauses 0.3 s.
                // SetLoops(-1) repeats this 1.5 s cycle until the step ends.
                this.moveHandObj = GameUtil.CreateAndInitItem(this.rootObj, this.moveHand, null);
                this.moveHandObj.transform.localScale = endGo.transform.localScale;
                this.moveHandObj.transform.position = new Vector3(this.currentGuideObj.transform.position.x + 60, this.currentGuideObj.transform.position.y - 60, 0);
                this.moveHandQuence = DOTween.Sequence();
                this.moveHandQuence.Append(this.moveHandObj.transform.DOMove(new Vector3(this.endGuideObj.transform.position.x + 60, this.endGuideObj.transform.position.y - 60, 0), 0.6f, false));
                this.moveHandQuence.AppendInterval(0.5f);
                this.moveHandQuence.Append(this.moveHandObj.transform.DOMove(new Vector3(this.currentGuideObj.transform.position.x + 60, this.currentGuideObj.transform.position.y - 60, 0), 0.1f, false));
                this.moveHandQuence.AppendInterval(0.3f);
                this.moveHandQuence.SetLoops(-1);
                this.moveHandQuence.Play<Sequence>();
                GameObject tip = CommonGameObject.GetChild(this.handGuideObj, "tip");
                Text tipText = CommonGameObject.GetChildComponent<Text>(tip, "Text");
                // Drag steps hide the hand's clickBtn, so only a drop can advance them. Unlike
                // click steps, an empty param1 also puts the tip above the hand.
                CommonGameObject.GetChild(this.handGuideObj, "clickBtn").SetActive(false);
                if (cfg.param1 == "" || cfg.param1 == "1")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y + 120f, 0f);
                }
                else if (cfg.param1 == "2")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x + 225f, tip.transform.localPosition.y, 0f);
                }
                else if (cfg.param1 == "3")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y - 120f, 0f);
                }
                else if (cfg.param1 == "4")
                {
                    tip.transform.localPosition = new Vector3(tip.transform.localPosition.x - 225f, tip.transform.localPosition.y, 0f);
                }
                tipText.text = cfg.desc;
                // A drop counts when its screen position lies less than one full width and one
                // full height from the centre of the drop target's "Image". For a 100-wide image
                // at x 500, a drop at x 420 passes because 80 < 100. The int value of param5 is
                // used both as the first value of the request and as the index into the sorted
                // wugong list whose EntityId is sent.
                this.currentGuideObj.GetComponent<UGUIForDrag>().EndDragDelegateEx = delegate (PointerEventData data)
                {
                    Vector2 position = data.position;
                    RectTransform rect = CommonGameObject.GetChild(this.endGuideObj, "Image").transform.GetComponent<RectTransform>();
                    if (Math.Abs(position.x - rect.transform.position.x) < rect.rect.width)
                    {
                        if (Math.Abs(position.y - rect.transform.position.y) < rect.rect.height)
                        {
                            this.CheckClickState(cfg);
                            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WugongInFormation,
                                PBUtil.PairIntLong(int.Parse(cfg.param5), Singleton<PlayerManager>.Instance.GetWugongListBySortType(null, int.Parse(cfg.param5))[int.Parse(cfg.param5)].EntityId)
                            );
                        }
                    }
                };
                while (!this.stepContinue)
                {
                    yield return new WaitForSeconds(0f);
                }
                if (this.currentGuideObj)
                {
                    this.currentGuideObj.SetActive(false);
                }
                if (this.handGuideObj)
                {
                    this.handGuideObj.SetActive(false);
                }
                if (this.endGuideObj)
                {
                    this.endGuideObj.SetActive(false);
                }
                if (this.moveHandQuence != null)
                {
                    this.moveHandQuence.Pause<Sequence>();
                }
                if (this.moveHandObj != null)
                {
                    this.moveHandObj.SetActive(false);
                }
            }
            else
            {
                CommonDebugLog.LogError("find target error panel = " + startInfo[0] + ", target = " + startInfo[1]);
                this.OnGuideStep(null);
            }
        }
        yield break;
    }

    /// <summary>
    /// Splits cfg.func_string on ':' and adds each piece, in order, as a string parameter of a new
    /// GEGuideEvent client event.
    /// </summary>
    private void EventStep(GuideCfg cfg)
    {
        char[] separator = new char[]
        {
            ':'
        };
        string[] array = cfg.func_string.Split(separator);
        ClientEvent clientEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuideEvent, false);
        for (int i = 0; i < array.Length; i++)
        {
            clientEvent.AddParameter(array[i]);
        }
    }

    /// <summary>
    /// When param3 is non-empty, the step is held until OnGuideEvent receives param3 as the name
    /// and param2 as the info. Meanwhile the mask is cleared and the dialog and highlight copies
    /// are hidden. The value "net" also shows the loading view. When param3 is empty, any old wait
    /// is dropped and the step completes immediately.
    /// </summary>
    private void CheckClickState(GuideCfg cfg)
    {
        if (cfg.param3.Length > 0)
        {
            this.waitInfo.Clear();
            this.UpdateUIState(false, false);
            this.waitInfo["waitName"] = cfg.param3;
            this.waitInfo["info"] = cfg.param2;
            if (cfg.param3.Equals("net"))
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, true, null, null);
            }
            this.dialog.SetActive(false);
            if (this.currentGuideObj)
            {
                this.currentGuideObj.SetActive(false);
            }
            if (this.handGuideObj)
            {
                this.handGuideObj.SetActive(false);
            }
        }
        else
        {
            this.waitInfo.Clear();
            this.stepContinue = true;
        }
    }

    /// <summary>
    /// When isBlack is false, the mask becomes fully transparent white. When it is true, the mask
    /// becomes black at 0.35 alpha if isMask is set, and 0.8 alpha otherwise.
    /// </summary>
    private void UpdateUIState(bool isBlack, bool isMask)
    {
        if (isBlack)
        {
            if (isMask)
            {
                this.mask.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.35f);
            }
            else
            {
                this.mask.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.8f);
            }
        }
        else
        {
            this.mask.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        }
    }

    private GameObject mask;
    private GameObject click;
    private GameObject anim;
    private GameObject animPanel;
    private GameObject dialog;
    private Text dialogText;
    private GameObject btnSkip;
    private GameObject moveHand;
    /// <summary>
    /// The next four fields hold the current step's highlight copies, animated hand and hand tween.
    /// GuideStep destroys or kills them before it starts the next step.
    /// </summary>
    private GameObject currentGuideObj;
    private GameObject handGuideObj;
    private GameObject endGuideObj;
    private GameObject moveHandObj;
    private Sequence moveHandQuence;
    private List<GuideCfg> guides;
    /// <summary>
    /// This dictionary holds only the keys "waitName" and "info". It is empty whenever no step is
    /// waiting on an event.
    /// </summary>
    private Dictionary<string, string> waitInfo = new Dictionary<string, string>();
    /// <summary>
    /// Counts the panel-lookup retries for the current click or drag step.
    /// </summary>
    private int waitTimes;
    private Coroutine co;
    private Sequence dialogSequence;
    /// <summary>
    /// The completion signal shared by all step coroutines and event handlers, and consumed by
    /// GuideStep.
    /// </summary>
    private bool stepContinue;
}
