/*
 * Plays back a precomputed combat record (PBCombatData) as an animated fight between two sides:
 * side 1 is SrcGroup drawn on item1, side 2 is TargetGroup drawn on item2. Start builds both
 * fighters and their six-slot wugong bars. StartFight then runs the rounds one by one:
 * ProcessRoundStep tweens recovery steps, BeginCastSkillAction settles buffs and plays an attack
 * or non-attack skill plus up to two combo hits, and the round closes with ROUND_END buff changes.
 * The coroutines hand off through shared bool flags that the waiting side polls every frame and
 * resets after use. Attribute changes go through two helpers that write into the protobuf entity's
 * Attrs and redraw the bottom bars, while buff icons live in two dictionaries keyed by buff count
 * id.
 */
using Protobuf;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using view;
using DG.Tweening;
using UnityEngine.UI;
using Spine;
using Google.Protobuf.Collections;

/// <summary>
/// Side indexes used throughout are 1 for SrcGroup/item1, and any other value selects
/// TargetGroup/item2.
/// </summary>
public class  BattleLogic : PanelBase {

    private PBCombatData data;
    private Text roundText;
    private GameObject itemsObj;

    /// <summary>
    /// An attacking fighter is reparented here while it moves to strike, then returned under
    /// itemsObj.
    /// </summary>
    private GameObject attackLayer;    // 攻击层

    private GameObject textPrefab;
    private GameObject item1, item2;
    private Button btnFast;         // 加速按钮
    private GameObject buffContent1,  buffContent2;
    private GameObject buffPrefab1,buffPrefab2;


    private GameObject wgObj1, wgObj2;  // 武功的blcok

    private GameObject bottomObj1, bottomObj2; // 底部的黄
    private GameObject hurtContentl,hurtContent2;


    /// <summary>
    /// Handle of the StartFight coroutine, kept so End can stop it.
    /// </summary>
    private Coroutine co;

    /// <summary>
    /// Divisor applied to most animation durations, so higher values play faster.
    /// </summary>
    private int speed;
    private bool buffDescShow = false;

    /// <summary>
    /// Index of the highlighted slot in myWugongs; it advances once per own skill turn and wraps
    /// from 6 back to 0.
    /// </summary>
    public int myStep = 0;// 刀兵相见的scheduled
    /// <summary>
    /// Same slot pointer for otherWugongs, advanced on the opponent's turns.
    /// </summary>
    public int otherStep = 0;// 刀兵相见的scheduled

    /// <summary>
    /// Set by ProcessRoundStep when a round finishes, polled by StartFight and then reset.
    /// </summary>
    private bool roundOver = false;
    /// <summary>
    /// Set by BeginCastSkillAction after the skill and combo hits finish, polled by
    /// ProcessRoundStep and then reset.
    /// </summary>
    private bool heroRoundOver = false;

    /// <summary>
    /// Live buff icons per side keyed by buff count id; ApplyAddBuff fills them, while round
    /// reduction, remove steps and death take entries out.
    /// </summary>
    private Dictionary<int, BattleBuff> srcBuffMap = new Dictionary<int, BattleBuff>();
    private Dictionary<int, BattleBuff> targetBuffMap = new Dictionary<int, BattleBuff>();

    /// <summary>
    /// Filled from the front by InitWugognInfo; slots beyond the received entries stay null.
    /// </summary>
    private GameObject[] myWugongs = new GameObject[6];
    private GameObject[] otherWugongs = new GameObject[6];


    /// <summary>
    /// Only looks up child objects by name; no animation or data work runs until Start is called.
    /// </summary>
    public BattleLogic(GameObject go, PBCombatData data,PBCombatData[] datas = null) {
        this.rootObj = go;
        this.data = data;

        // A stored value of 0, which PlayerPrefs also returns for a missing key, becomes 1; a
        // stored 3 turns a 0.3 s move into 0.1 s.
        speed = PlayerPrefs.GetInt("battle_speed") == 0 ? 1 : PlayerPrefs.GetInt("battle_speed");
        roundText = CommonGameObject.GetChildComponent<Text>(rootObj, "rounds");
        this.textPrefab = CommonGameObject.GetChild(rootObj, "Text");
        this.attackLayer = CommonGameObject.GetChild(rootObj, "attackLayer");
        this.itemsObj = CommonGameObject.GetChild(rootObj, "items");
        this.item1 = CommonGameObject.GetChild(itemsObj, "item1");
        this.item2 = CommonGameObject.GetChild(itemsObj, "item2");
 
        this.buffContent1 = CommonGameObject.GetChild(rootObj, "buff1");
        this.buffContent2 = CommonGameObject.GetChild(rootObj, "buff2");

        // The child named item under each buff area is the template cloned for every new buff icon
        // on that side.
        this.buffPrefab1 = CommonGameObject.GetChild(buffContent1, "item");
        this.buffPrefab2 = CommonGameObject.GetChild(buffContent2, "item");

        this.wgObj1 = CommonGameObject.GetChild(rootObj, "wg1");
        this.wgObj2 = CommonGameObject.GetChild(rootObj, "wg2");

        this.bottomObj1 = CommonGameObject.GetChild(itemsObj, "bottom1");
        this.bottomObj2 = CommonGameObject.GetChild(itemsObj, "bottom2");

        this.hurtContentl = CommonGameObject.GetChild(rootObj, "hurtContent1");
        this.hurtContent2 = CommonGameObject.GetChild(rootObj, "hurtContent2");
    }

    /// <summary>
    /// Fighters and wugong bars must exist before StartFight runs, because the round code reads the
    /// slot arrays and the entity attributes.
    /// </summary>
    public void Start() {  // 数据
        CommonDebugLog.Log(" inti all battle entity ");

        InitAllBattleEntity();
        this.co = CorountineCaller.Instance.Call(StartFight());

    }

    /// <summary>
    /// Stops the round loop held in co and opens the result view without waiting for the remaining
    /// rounds.
    /// </summary>
    public void End() {
        SingletonMono<CorountineCaller>.Instance.Stop(co);
        ShowResult();
    }

    /// <summary>
    /// Each round coroutine is started, then this loop yields one frame at a time until roundOver
    /// turns true and clears it for the next round. With an empty Rounds list it goes straight to
    /// the one-second pause and the result view.
    /// </summary>
    private IEnumerator StartFight() {
        
        for (int i = 0; i < data.Rounds.Count; i++) {
                CorountineCaller.Instance.Call(ProcessRoundStep(data.Rounds[i], i + 1));
            while (!this.roundOver) {
                yield return new WaitForSeconds(0);  
            }

            this.roundOver = false; // 初始化
        }

        yield return new WaitForSeconds(1);

        ShowResult();
    }

    /// <summary>
    /// Refreshes the wugong highlights, parses the round's steps and tweens the recovery steps. It
    /// then waits on heroRoundOver, which BeginCastSkillAction raises once the skill, the combo
    /// hits and the slot advance are done. ROUND_END buff changes run only after that, and
    /// roundOver releases StartFight.
    /// </summary>
    IEnumerator ProcessRoundStep(PBBattleRound roundStep, int rounds) {

        UpdateWugongState();        //  更新武功状态

        // Shows the 1-based round number over a fixed 99, so the third round reads 3/99.
        roundText.text = rounds + "/99";  // 回合数

        StepData stepData = ParseOneRoundAction(roundStep); // 解析数据
        CommonDebugLog.Log(" step index is " + stepData.index);
        // Recovery tween length: Frame is scaled by 0.01, so Frame 80 gives 0.8 s. Unlike the
        // other animations, it is not divided by speed.
        var time = roundStep.Frame * 0.01f;

        // Counts finished recovery tweens. The skill phase starts from the completion callback of
        // whichever tween brings the count up to the number of recovery steps; with two recovery
        // steps, it starts after the second one ends.
        int recoveryOverCount = 0;
        stepData.GetBattleStep(BattleConst.CMD_RECOVERY).ForEach(e => {
            BattleAttribute attribute;
            PBBattleEntity entity = (e.Id == 1 ? data.SrcGroup : data.TargetGroup);
            // Param1 picks the attribute: 1 is HP, 2 is NEILI, and any other value is JUQI_VALUE.
            if (e.Param1 == 1) {   // 血
                attribute = BattleAttribute.HP;
            } else if(e.Param1 == 2) {   // 内力
                attribute = BattleAttribute.NEILI;
            } else {
                attribute = BattleAttribute.JUQI_VALUE;
            }
            // Param2 is an absolute target, not a delta. The tween runs from the entity's current
            // value to Param2, and each tick overwrites the attribute through
            // SetBattleEntityAttribute, which also redraws the bar. With HP 300, Param2 450 and
            // Frame 50, the bar climbs from 300 to 450 over 0.5 s.
            DOTween.To(value => {
                SetBattleEntityAttribute(e.Id,attribute, (long)value);  // 通过参数判断是   几 通常是 1 或者2左右
            }, GameUtil.GetAttrValue(entity.Attrs, attribute), e.Param2, time).OnComplete(() => {
                recoveryOverCount++;
                if (recoveryOverCount >= stepData.GetBattleStep(BattleConst.CMD_RECOVERY).Count) {
                    CorountineCaller.Instance.Call(BeginCastSkillAction(stepData)); // 执行后续的动作
                }
                
            });
        });

        while (!heroRoundOver) {   // canUsedSkill方法，可能走不到， 这个根据条件 走到cancast skill方法中去
            yield return new WaitForSeconds(0);  // 必须异步执行
        }

        // round end
        ApplyBuffAttrChangeList(stepData, BattleLifeCycle.ROUND_END);
        // Cleared before roundOver is raised, so the next round's wait starts from false.
        this.heroRoundOver = false; // 初始化

        this.roundOver = true;

        CommonDebugLog.Log(" one round is over ======== frame time is " + time);
    }

    /// <summary>
    /// Handshake flags. castSkillOk is raised at the end of ProcessHeroStepWithAttack or
    /// ProcessHeroStepWithoutAttack, and castLianjiOk at the end of ProcessHeroLianji;
    /// BeginCastSkillAction polls and resets both.
    /// </summary>
    bool castSkillOk = false;
    bool castLianjiOk = false;

    /// <summary>
    /// Chooses the presentation from the wugong config: no config or a type below 5 takes the
    /// attack path, and any other type takes the non-attack path. Both paths run the same buff
    /// settlement in the same order and float the skill name. They differ in timing: the attack
    /// path settles buffs 0.3/speed s into the approach, while the non-attack path settles them
    /// before its coroutine starts.
    /// </summary>
    IEnumerator BeginCastSkillAction(StepData stepData) {
        CommonDebugLog.Log(" begin cast skill ===========");

        UpdateWugongState();        //  更新武功状态
                                    // 做技能替换 武功替换  
        WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById(stepData.skillId);

        if (conf == null || (int)conf.type < 5) {
            CorountineCaller.Instance.Call(ProcessHeroStepWithAttack(stepData));

            // The move toward the target also lasts 0.3/speed s, so buffs are settled about when
            // the fighter arrives; at speed 2 this is 0.15 s.
            yield return new WaitForSeconds(0.3f / speed);  // 结算

            // Buffs tick down before new ones are added, so a buff added this turn is first
            // decremented on the next skill turn.
            ApplyReduceBuffRound();

            ApplyBuffRoundAttrChangeList(stepData, BattleLifeCycle.ROUND_BEGIN);   //    每个回合 影响属性的 buf  轮 回合开始的时候
            ApplyBuffAttrChangeList(stepData, BattleLifeCycle.CAST_SKILL);         //    不包含时间的buffAttrChange 
            ApplyBuffReduceJuqi(stepData);                                         //    buff 影响减少的聚气

            // Adding before removing lets a remove step refer to a buff added in the same round.
            ApplyAddBuff(stepData);         // 添加buff 卡图 显示   buff 回合减一。
            ApplyRemoveBuff(stepData);      // 移除buff  卡图 显示

            // The fallback label is shown when there is no wugong config for the skill id.
            var name = conf == null ? "普攻" : conf.name;

            FlyTextWithColor(stepData.index == 1 ? item1 : item2, name, Color.magenta,true,1); // 技能飘字显示   频道的颜色 + 技能名称 的字体

        } else {

            ApplyReduceBuffRound();

            ApplyBuffRoundAttrChangeList(stepData, BattleLifeCycle.ROUND_BEGIN);   //    每个回合 影响属性的 buf  轮 回合开始的时候
            ApplyBuffAttrChangeList(stepData, BattleLifeCycle.CAST_SKILL);         //    不包含时间的buffAttrChange 
            ApplyBuffReduceJuqi(stepData);                                         //    buff 影响减少的聚气

            ApplyAddBuff(stepData);         // 添加buff 卡图 显示   buff 回合减一。
            ApplyRemoveBuff(stepData);      // 移除buff  卡图 显示

            var name = conf == null ? "普攻" : conf.name;
            FlyTextWithColor(stepData.index == 1 ? item1 : item2, name, Color.magenta, true,1);  // 技能飘字显示   频道的颜色 + 技能名称 的字体



            CorountineCaller.Instance.Call(ProcessHeroStepWithoutAttack(stepData));
        }


        // Combo hits start only after the main action's coroutine has raised castSkillOk, so the
        // fighter is back in place first.
        while (!castSkillOk) {
            yield return new WaitForSeconds(0); // 必须异步执行, 走到applySKillResult, 必须是最后执行的。
        }

        castSkillOk = false;

        // 处理连击
        if (stepData.lianji) {
            // The CMD_LIANJI_HURT_1 hit plays first and the CMD_LIANJI_HURT_2 hit second; each is
            // waited on through castLianjiOk before anything else runs.
            CorountineCaller.Instance.Call(ProcessHeroLianji(stepData));

            while (!castLianjiOk) {
                yield return new WaitForSeconds(0); // 必须异步执行, 走到applySKillResult, 必须是最后执行的。
            }
            castLianjiOk = false;

        }

        if (stepData.lianjiDouble) {
            CorountineCaller.Instance.Call(ProcessHeroLianji(stepData,2));

            while (!castLianjiOk) {
                yield return new WaitForSeconds(0); // 必须异步执行, 走到applySKillResult, 必须是最后执行的。
            }
            castLianjiOk = false;

        }

        // Raised before the slot advance below. ProcessRoundStep only sees it on a later frame, so
        // the advance and highlight refresh still run first.
        this.heroRoundOver = true;  // 结束标示设置成true, 所在的回合立即走完

        // The acting side's slot pointer moves one slot and wraps after the sixth, so 5 becomes 0.
        if (stepData.index == 1) {  // 武功增加
            myStep += 1;
            if (myStep >= 6) {
                myStep = 0;
            }
        } else {
            otherStep += 1;
            if (otherStep >= 6) {
                otherStep = 0;
            }
        }
        UpdateWugongState();

        
    }

    // 处理首次处理连击  
    IEnumerator ProcessHeroLianji(StepData stepData,int lianjiCount = 1) {
        // Follows the same move, strike and return sequence as ProcessHeroStepWithAttack, but the
        // hit applies only the combo damage for lianjiCount. Its hit-complete callback hands
        // ApplyDead to ActionBridge instead of calling it directly, and it queues no stand
        // animations.
        GameObject heroObj = stepData.index == 1?item1:item2;
        GameObject targetObj = stepData.index == 1?item2:item1;

        var originalPos = heroObj.transform.position;
        // Stops 100 units short of the target on the attacker's own side: side 1 ends left of the
        // target, side 2 ends right of it.
        var targetPos = targetObj.transform.position -  (stepData.index == 1? new Vector3(100,0,0) : new Vector3(-100,0,0));

        // Moving the fighter under attackLayer makes it draw in that layer during the strike
        // instead of inside the items layout.
        heroObj.transform.SetParent(attackLayer.transform);
        
        heroObj.transform.DOMove(targetPos, 0.3f/speed).OnComplete(() => {

            TrackEntry entry = CommonGameObject.GetChildComponent<SkeletonGraphic>(heroObj, "hero").AnimationState.AddAnimation(0, "attack1", false, 0);
            SkeletonGraphic targetAnimation = CommonGameObject.GetChildComponent<SkeletonGraphic>(targetObj, "hero");
            Sequence seq = DOTween.Sequence();
            // A fixed 0.4 s before the hit lands; this delay is not divided by speed.
            seq.AppendInterval(0.4f);   // 等动画
            seq.OnComplete(() => {
                seq.Pause(); // 必须得暂停
                var hitEntry = targetAnimation.AnimationState.AddAnimation(0, "hit", false, 0);
                hitEntry.Complete += ((trackEntry) => {
                    SingletonMono<ActionBridge>.Instance.AddAction(() => {
                        ApplyDead(stepData, false); // 改进：非攻击动作结束的时候， 如果角色死亡， dead动画播放完立即执行cast_skill
                    });
                });
                
                ApplySkillMinusHpLianji(stepData, lianjiCount); // 减血
            });

            seq.Play();

            // dead 的时候 执行dead的以后执行cast_skill, 武功替换也是， 说dead 的时候先播放castskill，然后 dead
            entry.Complete += ((trackEntry) => {
                heroProcessAnimation = true;
            });

        });

        // heroProcessAnimation is raised when the attacker's attack1 animation completes, so the
        // return move waits for the swing, not for the target's hit.
        while (!heroProcessAnimation) {
            yield return new WaitForSeconds(0); // 必须异步执行
        }

        heroProcessAnimation = false;   // 结束标志位重置
        heroObj.transform.DOMove(originalPos,0.3f/speed).OnComplete(()=> {
            heroObj.transform.SetParent(itemsObj.transform);
            // Raised only after the fighter is back under itemsObj, which lets
            // BeginCastSkillAction continue.
            this.castLianjiOk = true;  // 第一次出伤移动结束
        });
    }


    // 飘字
    private void FlyBuffAttrChangeTextWithColor(GameObject go,string name,Color color,int index) {
        // Floats a number beside a buff icon, 30 units to the right for side 1 and 30 to the left
        // otherwise. It grows to 1.5 over 0.2/speed s, shrinks back to 1 over 0.03/speed, holds
        // for 0.3/speed, rises 50 units over 1/speed and is then destroyed; at speed 1 this takes
        // about 1.53 s.
        GameObject newObj = GameUtil.CreateGameObject(textPrefab);
        GameUtil.SetParent(newObj.transform, textPrefab.transform.parent);

        if(index == 1) {     // buff   1 是 排序做的
            newObj.transform.position = go.transform.position + new Vector3(30, 0, 0); // 一个skeletongraphic与下一个的偏移量
        }  else {
            newObj.transform.position = go.transform.position + new Vector3(-30, 0, 0); // 一个skeletongraphic与下一个的偏移量
        }

        Text text = newObj.GetComponent<Text>();
        text.text = name;
        text.color = color;  // green [0,1,0] , red[1,0,0]  magenta [1,0,1]  blue[0,0,1]

        newObj.SetActive(true);

        Sequence action = DOTween.Sequence();
        action.Append(newObj.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f/speed));
        action.Append(newObj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.03f/speed));
        action.AppendInterval(0.3f/speed);            // 停0.3 消失

        action.Append(newObj.transform.DOMoveY(newObj.transform.position.y + 50, 1f / speed));  // y方向飘动50像素

        action.OnComplete(() => {
            action.Pause();
            UnityEngine.Object.Destroy(newObj);
        });
        action.Play();

    }

    // 飘字
    private void FlyTextWithColor(GameObject go, string name, Color color,bool isSkill = false,int buffStepIndex = 1) {
        // Skill names sit 220 units above the anchor, only grow and hold, and are then destroyed.
        // Other texts start 150 units up plus 50 for each buffStepIndex beyond the first, so the
        // third buff line starts at 250, and then rise 50 units over 0.7/speed s.
        GameObject newObj = GameUtil.CreateGameObject(textPrefab);
        GameUtil.SetParent(newObj.transform, textPrefab.transform.parent);

        if(isSkill) {
            newObj.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + 220, go.transform.position.z); // 一个skeletongraphic与下一个的偏移量
        } else {
            newObj.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + 150 + (buffStepIndex-1)*50, go.transform.position.z); // 一个skeletongraphic与下一个的偏移量
        }

        Text text = newObj.GetComponent<Text>();
        text.text = name;
        text.color = color;  // green [0,1,0] , red[1,0,0]  magenta [1,0,1]  blue[0,0,1]

        newObj.SetActive(true);

        Sequence action = DOTween.Sequence();
        action.Append(newObj.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f/speed));
        action.AppendInterval(0.2f/speed);            // 停0.2 消失

        if(!isSkill) {
            action.Append(newObj.transform.DOMoveY(newObj.transform.position.y + 50, 0.7f / speed));  // y方向飘动50像素

        }

        action.OnComplete(() => {
            action.Pause();
            UnityEngine.Object.Destroy(newObj);
        });
        action.Play();

    }

    /// <summary>
    /// Shared by the attack and combo coroutines; they never overlap, because BeginCastSkillAction
    /// waits for each one before starting the next.
    /// </summary>
    bool heroProcessAnimation = false;
    /*
       第二回合才执行： 上一个回合结束 + 当前回合内置帧， skill result,canUseSKill== 下一回合开始的时候，
       1.  回合帧执行次数， 和 第几回合有关。   第二回合才有播放buff效果 buff 动画  
       2.  回合结束的时候执行 buff 结算    先执行回合结束的时候 buff结算 然后 再执行回合开始的结算
       3.  结算 减血 聚气 + 增异

        回合开始结算：
            1. 对方受到的技能伤害  ，          找到目标动画播放 减血飘字
            2. 目标内力减少                   读取目标内力减少， 然后执行内存的变化

        hpAndMpAttrChange 执行    作用在dead之前， dead之后， 执行    dead
        damaged dodge

        
    */
    IEnumerator ProcessHeroStepWithAttack(StepData stepData) {

        // On arrival the attacker plays attack1, and 0.4 s later the target plays hit and the
        // outcome is applied. If the round has no dodge step, CMD_SKILL_HURT damage and SKILL_HIT
        // buff changes are applied; if it has one, only the dodge text appears. The NEILI
        // reduction applies in both cases, and when hit ends the target returns to stand and dead
        // steps are played.
        GameObject heroObj = stepData.index == 1 ? item1 : item2;
        GameObject targetObj = stepData.index == 1 ? item2 : item1;

        // 需要移动改变层级

        var originalPos = heroObj.transform.position;
        var targetPos = targetObj.transform.position -  (stepData.index == 1? new Vector3(100,0,0) : new Vector3(-100,0,0));

        heroObj.transform.SetParent(attackLayer.transform);
        
        heroObj.transform.DOMove(targetPos, 0.3f/speed).OnComplete(() => {

            TrackEntry entry = CommonGameObject.GetChildComponent<SkeletonGraphic>(heroObj, "hero").AnimationState.AddAnimation(0, "attack1", false, 0);
            SkeletonGraphic targetAnimation = CommonGameObject.GetChildComponent<SkeletonGraphic>(targetObj, "hero");
            Sequence seq = DOTween.Sequence();
            seq.AppendInterval(0.4f);   // 等动画
            seq.OnComplete(() => {
                seq.Pause(); // 必须得暂停
                var hitEntry = targetAnimation.AnimationState.AddAnimation(0, "hit", false, 0);
                hitEntry.Complete += ((trackEntry) =>{
                    targetAnimation.AnimationState.AddAnimation(0, "stand", false, 0);
                    ApplyDead(stepData, false); // 改进：非攻击动作结束的时候， 如果角色死亡， dead动画播放完立即执行cast_skill
                });
                // Dodge and damage are exclusive here: a dodged round applies no skill damage and
                // no SKILL_HIT buff changes.
                if (stepData.dodge == false) {
                    ApplySkillMinusHp(stepData, 1); // 减血
                    ApplyBuffAttrChangeList(stepData, BattleLifeCycle.SKILL_HIT); // 结算命中
                } else {
                    ApplySkillDoge(stepData);   // 处理闪避
                }
                ApplyReduceNeili(stepData);     // 减少内力
                ApplyChangeJuqiValue(stepData); // 聚气变化
            });

            seq.Play();

            // dead 的时候 执行dead的以后执行cast_skill, 武功替换也是， 说dead 的时候先播放castskill，然后 dead
            entry.Complete += ((trackEntry) => {
               heroProcessAnimation = true;
            });

        });

        while (!heroProcessAnimation) {
            yield return new WaitForSeconds(0); // 等动画处理
        }
        // 复位
        heroProcessAnimation = false;
        // The return move lasts 0.3/speed s; castSkillOk is raised only after the fighter is back
        // under itemsObj and stand is queued.
        heroObj.transform.DOMove(originalPos,0.3f/speed).OnComplete(()=> {

            heroObj.transform.SetParent(itemsObj.transform);
            CommonGameObject.GetChildComponent<SkeletonGraphic>(heroObj, "hero").AnimationState.AddAnimation(0, "stand", false, 0); // stand动作
            castSkillOk = true; // 走到must last fun
        });
        
    }

    /// <summary>
    /// Non-attack skills play no movement. Dead steps are applied at once, then a 1/speed s pause
    /// lets the buff texts from BeginCastSkillAction play before castSkillOk is raised.
    /// </summary>
    IEnumerator ProcessHeroStepWithoutAttack(StepData stepData) {

        CommonDebugLog.Log(" process skill with out attack ===========");

        ApplyChangeJuqiValue(stepData); // 聚气变化
        ApplyDead(stepData, true);

        yield return new WaitForSeconds(1f/speed);   // 播放buff动画

        castSkillOk = true; // 这是最后执行的, 保证执行完成
    }
    // 连击
    private void ApplySkillMinusHpLianji(StepData stepData, int num = 1) {
        // Uses the first CMD_LIANJI_HURT_1 step for num 1 and the first CMD_LIANJI_HURT_2 step for
        // num 2; with no match nothing changes. Param1 is the damage: 120 lowers that side's HP by
        // 120 and floats -120, yellow with the crit prefix when the round has CMD_BONUS and red
        // otherwise.
        var step = stepData.GetSkillLianjiReduceHurtStep(num);
        if (step == null) {
            return;
        }
        AddBattleEntityAttributeValue(step.Id, BattleAttribute.HP, -step.Param1); // 影响最终的结果
        string descStr;
        if (stepData.bonus) {
            descStr = "暴击-" + step.Param1;
            FlyTextWithColor(step.Id == 1 ? item1 : item2, descStr, Color.yellow);
        } else {
            descStr = "-" + step.Param1;
            FlyTextWithColor(step.Id == 1 ? item1 : item2, descStr, Color.red);
        }
        
    }

    // 常规的掉血
    private void ApplySkillMinusHp(StepData stepData,int attackNum = 1) {
        // Only the first CMD_SKILL_HURT step of the round is applied, and its Id is the side that
        // loses HP.
        var step = stepData.GetSkillReduceHurtStep();
        if(step == null) {      // 连击的时候是 null
            return;
        }
        AddBattleEntityAttributeValue(step.Id, BattleAttribute.HP, -step.Param1); // 影响最终的结果
        string descStr;
        if(stepData.bonus) {
            descStr = "暴击-" + step.Param1;
            FlyTextWithColor(step.Id == 1 ? item1 : item2, descStr, Color.yellow);
        } else {
            descStr = "-" + step.Param1;
            FlyTextWithColor(step.Id == 1 ? item1 : item2, descStr, Color.red);
        }
    }

    // 减少内力
    private void ApplyReduceNeili(StepData stepData) {
        // Each CMD_REDUCE_NEILI step subtracts Param1 from its side's NEILI without any floating
        // text.
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.CMD_REDUCE_NEILI);
        foreach(var step in list) {
            AddBattleEntityAttributeValue(step.Id, BattleAttribute.NEILI, -step.Param1);
        }
    }

    // 减少聚气
    private void ApplyBuffReduceJuqi(StepData stepData) {
        // Each CMD_REDUCE_JUQI_VALUE step subtracts Param1 from its side's juqi and redraws that
        // bar.
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.CMD_REDUCE_JUQI_VALUE);

        foreach (var step in list) {
            AddBattleEntityAttributeValue(step.Id, BattleAttribute.JUQI_VALUE, -step.Param1);
        }
    }

    //  聚气的改变
    private void ApplyChangeJuqiValue(StepData stepData) {
    }

    // 死亡的时候播放死亡动画
    private void ApplyDead(StepData stepData,bool beforeAttack = false) {
        // For each CMD_DEAD step, queues the dead animation on that side and drops all of its buff
        // icons.
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.CMD_DEAD);
        
        foreach (var step in list) {
            TrackEntry entry = CommonGameObject.GetChildComponent<SkeletonGraphic>(step.Id == 1 ? item1 : item2, "hero").AnimationState.AddAnimation(0, "dead", false, 0);
            RemoveAllBuff(step.Id);
        }
    }

    // 闪避
    private void ApplySkillDoge(StepData stepData) {
        // The dodge text goes over the defender, which is the side opposite stepData.index.
        int index = stepData.index == 1 ?  2: 1;

        FlyTextWithColor(index == 1 ? item1 : item2, "闪避" , Color.magenta); // 技能飘字显示   频道的颜色 + 技能名称 的字体
    }

    // 回合处理减少
    private void ApplyReduceBuffRound() {
        // Both sides tick down together, once per skill turn.
        ApplyReduceBuffRound(srcBuffMap);
        ApplyReduceBuffRound(targetBuffMap);
    }


    /// <summary>
    /// Buffs with Rounds above zero get ReduceRound, while those at zero or below are destroyed and
    /// removed. Keys are collected first and removed after the loop, because a Dictionary cannot be
    /// modified while it is being enumerated.
    /// </summary>
    private void ApplyReduceBuffRound(Dictionary<int, BattleBuff> map) {
        //  移除的奖励
        List<int> cache = new List<int>();
        foreach (var e in map) {
            if (e.Value.Rounds > 0) {     // 不严谨逻辑
                e.Value.ReduceRound();
            } else {
                cache.Add(e.Key);
            }
        }
        cache.ForEach(e => {
            UnityEngine.Object.Destroy(map[e].BuffObj);
            map.Remove(e);
        });
    }

    /// <summary>
    /// Param1 packs the buff id and attribute as buffId*100 + attr, so 1203 means buff 12 changing
    /// attribute 3; Param2 is the signed delta added to that attribute. Texts float over the side's
    /// hurt content area, stacked 50 units apart in step order through stepIndex.
    /// </summary>
    private void ApplyBuffAttrChangeList(StepData stepData, BattleLifeCycle lifeCycle) { 
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.BUFF_ATTR_CHANGE,lifeCycle);
        int stepIndex = 0;
        foreach (var step in list) {

            int buffId = (int)(step.Param1 / 100);
            CommonDebugLog.Log(" buff change list  " + buffId);
            var attr = (BattleAttribute)(int)(step.Param1 % 100);
            AddBattleEntityAttributeValue(step.Id, attr, step.Param2); // 影响结果
            stepIndex++;
            BuffCfg c = Singleton<BuffProvider>.Instance.GetConfById(buffId);
            var descString = "";
            if (step.Param2 >0) {
                descString =  string.Format("{0}：+ {1}",c.name,step.Param2);
            } else {
                descString = string.Format("{0}：{1}", c.name, step.Param2);
            }

            FlyTextWithColor(step.Id == 1 ? hurtContentl : hurtContent2,descString, Color.magenta,false,stepIndex);  // 技能飘身 + 描述
        }
    }
    

    // 回合开始的时候，会减少属性的buff可能会出现负数属性。。。  回合开始减少的异   技能 +增异
    private void ApplyBuffRoundAttrChangeList(StepData stepData, BattleLifeCycle lifeCycle) {

        // Only steps whose buff count id (Param1 / 1000) is still in that side's map are applied;
        // the others change no attribute. For example, Param1 5002 means count id 5 and attribute
        // 2, and Param2 is added to that attribute and floated beside the buff icon, green for
        // zero or more and red below zero.
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.BUFF_ROUND_ATTR_CHANGE);
        CommonDebugLog.Log(" buff round attr change  count is " + list.Count);
        foreach (var step in list) {

            int buffCountId = (int)(step.Param1 / 1000);
            var map = (step.Id == 1 ? srcBuffMap : targetBuffMap);
            BattleBuff buff = map.ContainsKey(buffCountId) ? map[buffCountId] : null;
            if (buff != null) {
                var attr = (BattleAttribute)(int)(step.Param1 % 1000); // 受影响的值
                CommonDebugLog.Log(string.Format("attr count is {0} and type is {1}",buffCountId,attr));

                var conf = Singleton<BuffProvider>.Instance.GetConfById(buff.BuffId);
                // 达到治愈的效果，战斗情况下。
                // 通过id 找对应的内存值，然后叠加，然后进行飘字  改内存的值
                // 通过buffCountId找到 对应的值
                AddBattleEntityAttributeValue(step.Id, attr, step.Param2);

                var descString = "";
                if (step.Param2 >=0) {
                    descString = "+" + step.Param2;
                    FlyBuffAttrChangeTextWithColor(map[buffCountId].BuffObj, descString, Color.green,step.Id);  // 技能飘身 + 描述

                } else {
                    descString  = "" + step.Param2;
                    FlyBuffAttrChangeTextWithColor(map[buffCountId].BuffObj, descString, Color.red,step.Id);  // 技能飘身 + 描述
                }
 
            }
        }
    }

    /// <summary>
    /// Param1 packs count id, level and rounds as countId*100000 + level*100 + rounds, so 301205
    /// gives count id 3, level 12 and 5 rounds; Param2 is the buff config id.
    /// </summary>
    private void ApplyAddBuff(StepData stepData) { // 再配置文件中设置
        // 记录当前buff的信息
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.CMD_ADD_BUFF);
        list.ForEach(tuple => {
            GameObject content = tuple.Id == 1? buffContent1: buffContent2;
            GameObject prefab = tuple.Id == 1 ? buffPrefab1 : buffPrefab2;

            int buffCountId = (int)(tuple.Param1  / 100000);
            int buffLevel = (int)((tuple.Param1-buffCountId*100000)/ 100);
            int buffRound = (int)(tuple.Param1 % 100);
            int buffId = (int)tuple.Param2;

            var buffCfg = Singleton<BuffProvider>.Instance.GetConfById(buffId);

            // The icon is cloned from the side's template. Map registration, description and
            // colour are set in the init callback, and the icon is keyed by count id so later
            // round, remove and round-change steps can find it.
            GameUtil.CreateAndInitItem(content, prefab, (go) => {
                Text text = CommonGameObject.GetChildComponent<Text>(go, "Text");
                Text desc = CommonGameObject.GetChildComponent<Text>(go, "desc");
                text.text = buffCfg.name + ":" + buffRound;
              
                // 引入数据结构保存产生的唯一id值， 保存buff相关的信息
                var battleBuff = new BattleBuff(buffCountId, buffId, buffRound, go);
                if (tuple.Id == 1) {
                    srcBuffMap[battleBuff.BuffCountId] = battleBuff;
                } else {
                    targetBuffMap[battleBuff.BuffCountId] = battleBuff;
                }

                CommonDebugLog.Log(" buff level is " + buffLevel);
                var c = Singleton<BuffLvUpProvider>.Instance.GetUpEffectByTypeAndLevel(buffCfg.up_id, buffLevel);

                // The level-up effect is used only when the config has a non-zero up_id and an
                // effect exists for this level; otherwise the base config describes the buff.
                if (buffCfg.up_id !=0 && c!= null) {
                    desc.text = GameUtil.GetAbilityBuffDescByBuffType(new BuffParam(buffCfg.buff_type, c), buffLevel);
                } else {
                    desc.text = GameUtil.GetAbilityBuffDescByBuffType(new BuffParam(buffCfg), buffLevel);
                }

                // New icons follow the current global toggle, so they match the icons already
                // shown.
                if (buffDescShow) {
                    desc.gameObject.SetActive(true);
                } else {
                    desc.gameObject.SetActive(false); // 第一个不用显示
                }
                // The buff name is green when the config is flagged nice and red otherwise.
                if (buffCfg.nice) {
                    text.color = Color.green;
                } else {
                    text.color = Color.red;
                }
                AddButtonClick(go, OnBuffDetailClick);
            });
        });
    }

    /// <summary>
    /// Any icon click flips the shared flag and applies it to every icon on both sides; the clicked
    /// object itself is not used.
    /// </summary>
    private void OnBuffDetailClick(GameObject go) {
        this.buffDescShow = !buffDescShow; // 全局的buff的展示，不能够单个的
        ChangeAllBuffDescStatus(srcBuffMap);
        ChangeAllBuffDescStatus(targetBuffMap);
    }

    private void ChangeAllBuffDescStatus(Dictionary<int, BattleBuff> map) {
        foreach(BattleBuff e in map.Values) {
            GameObject descObj = CommonGameObject.GetChild(e.BuffObj, "desc");

            if (buffDescShow) {
                descObj.SetActive(true);
            } else {
                descObj.SetActive(false); // 第一个不用显示
            }
        }
    }
   

    // 战斗结束的时候将buff清空
    private void RemoveAllBuff(int index) {
        // Destroys every icon of one side and empties its map; ApplyDead calls this when a dead
        // step hits that side.
        var map = (index == 1 ? srcBuffMap : targetBuffMap);
        foreach (var e in map) {
            UnityEngine.Object.Destroy(e.Value.BuffObj);
        }
        map.Clear();
    }

    // 添加删除buff buff失效的时候
    private void ApplyRemoveBuff(StepData stepData) {
        // Param1 is the buff count id and is expected to be in that side's map, as ApplyAddBuff
        // put it there.
        List<PBBattleStep> list = stepData.GetBattleStep(BattleConst.CMD_REMOVE_BUFF);
        CommonDebugLog.Log(" remove step count is" + list.Count);
        foreach (var step in list) {
            var map = (step.Id == 1 ? srcBuffMap : targetBuffMap);

            var buffCountId = step.Param1;
            UnityEngine.Object.Destroy(map[(int)buffCountId].BuffObj);
            map.Remove((int)buffCountId);
        }
    }

    // 解析一回合的数据
    private StepData ParseOneRoundAction(PBBattleRound heroStep) {
        // Makes one pass over the round's steps. The CMD_CAST_SKILL step gives the acting side and
        // skill id, with a later one overwriting an earlier one. The bonus, dodge and two combo
        // flags become true if any matching step exists, and the step list is kept by reference
        // for later queries.
        StepData stepData = new StepData();
        foreach (var step in heroStep.Steps) {
            if (step.Action == BattleConst.CMD_CAST_SKILL) {
                stepData.index = step.Id;
                stepData.skillId = (int)step.Param1;
            }
            if (step.Action == BattleConst.CMD_BONUS) {
                stepData.bonus = true;
            }
            if (step.Action == BattleConst.CMD_DODGE) {
                stepData.dodge = true;
            }
            if (step.Action == BattleConst.CMD_LIANJI_HURT_1) {
                stepData.lianji = true;
            }
            if (step.Action == BattleConst.CMD_LIANJI_HURT_2) {
                stepData.lianjiDouble = true;
            }
        }
        stepData.steps = heroStep.Steps;
        return stepData;
    }


    // 解析数据类
    private class StepData {
        /// <summary>
        /// Acting side taken from CMD_CAST_SKILL; it stays -1 when the round has none, and every
        /// index == 1 test then picks side 2.
        /// </summary>
        public int index;
        public int sponsorStemNum;// 回合开始的时候 影响的堆积数
        public int skillId;
        public int frame; //第一次改变时间取的是 触发 cast_skill的时候

        public bool bonus = false; // 触发暴击效果
        public bool dodge = false;
        public bool lianji = false;
        public bool lianjiDouble = false;
        public RepeatedField<PBBattleStep> steps;

        /// <summary>
        /// Matches by action and, unless lifeCycle is UN_KNOW, also by the step's LifeCycle; the
        /// order follows the round's steps, and an empty list comes back when nothing matches.
        /// </summary>
        public List<PBBattleStep> GetBattleStep(int action, BattleLifeCycle lifeCycle) {
            var list = new List<PBBattleStep>();
            foreach (var step in steps) {
                if (step.Action == action) {
                    if (lifeCycle == BattleLifeCycle.UN_KNOW || step.LifeCycle == (int)lifeCycle) {
                        list.Add(step);
                    }
                }
            }
            return list;
        }

        public List<PBBattleStep> GetBattleStep(int action) {
            return GetBattleStep(action, BattleLifeCycle.UN_KNOW);
        }

        /// <summary>
        /// A count of 1 or 2 picks the first step of the first or second combo action; any other
        /// count returns null.
        /// </summary>
        public PBBattleStep GetSkillLianjiReduceHurtStep(int count = 1) {
            foreach (var step in steps) {
                if (count == 1 && step.Action == BattleConst.CMD_LIANJI_HURT_1) {
                    return step;
                }
                if (count == 2 && step.Action == BattleConst.CMD_LIANJI_HURT_2) {
                    return step;
                }
            }
            return null;
        }

        public PBBattleStep GetSkillReduceHurtStep() {
            foreach (var step in steps) {
                if (step.Action == BattleConst.CMD_SKILL_HURT) {
                    return step;
                }
            }
            return null;
        }

        public StepData() {
            index = -1;
            skillId = -1;
            sponsorStemNum = -1;
        }
    }
   
    /// <summary>
    /// Passes the whole combat record to the result view.
    /// </summary>
    private void ShowResult() {
         Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBattleResult, true, new object[] { data }, null);
    }

    /// <summary>
    /// Side 1 always loads the nanzhu skeleton; side 2 loads nanzhu for BattleType 2, nvzhu for 3
    /// and guai_1 otherwise. The skeleton arrives asynchronously and starts looping stand, while
    /// the three bars are drawn right away from the entity's attributes without waiting for it.
    /// </summary>
    private void InitBattleEntity(GameObject item, PBBattleEntity battleEntity,int index) {

        CommonDebugLog.Log(" init battle entity ");

        SkeletonGraphic heroAnimation = CommonGameObject.GetChildComponent<SkeletonGraphic>(item,"hero");

        var prefabPath = ""; // 暂时资源是地址还不统一， nvzhu1、nvzhu2（冲锋（腿横扫）、reset、渡劫）、nanzhu1（飞行（跳跃））
        if (index == 1) {                       // 战斗场景
            prefabPath = "nanzhu";
        } else if (data.BattleType == 2) {
            prefabPath = "nanzhu";
        } else if (data.BattleType == 3) {
            prefabPath = "nvzhu";
        } else {
            prefabPath = "guai_1";
        }

        AssetManager.instance.LoadAssetSkeletonDataAsync(prefabPath, prefabPath, (sdAsset) => {
            
            heroAnimation.skeletonDataAsset = sdAsset;
            heroAnimation.startingAnimation = "stand";   // 默认等
            heroAnimation.startingLoop = true; // 设置动画循环播放
            heroAnimation.Initialize(true);

            CommonDebugLog.Log(" end  load skeleton  data " + Time.time);
        });

        UpdateBattleItemUIAttribute(item, BattleAttribute.HP, battleEntity, index);
        UpdateBattleItemUIAttribute(item, BattleAttribute.NEILI, battleEntity, index);
        UpdateBattleItemUIAttribute(item, BattleAttribute.JUQI_VALUE, battleEntity, index);
    }

    /// <summary>
    /// Both fighters and both wugong bars are set up here, before the first round.
    /// </summary>
    private void InitAllBattleEntity() { // index
        InitBattleEntity(item1, data.SrcGroup,1);
        InitBattleEntity(item2, data.TargetGroup,2);

        // init wugong info
        InitWugognInfo(wgObj1, data.WgInfo,myWugongs);
        InitWugognInfo(wgObj2, data.WgInfo2,otherWugongs);
    }

    /// <summary>
    /// Creates one slot per PBPair, looked up as item1, item2 and so on and stored in the same
    /// order; Key is the wugong id and Value the level. A pair without a config shows the fallback
    /// label, hides the level and gets no click handler.
    /// </summary>
    private void InitWugognInfo(GameObject wgObj,RepeatedField<PBPair> wgInfo,GameObject[] list) {
        for(int i = 0; i < wgInfo.Count; i++) {
            GameObject go = CommonGameObject.GetChild(wgObj, "item"+(i+1));
            list[i] = go;
            UnityEngine.UI.Text name = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(go, "name");
            UnityEngine.UI.Text level = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(go, "level");

            var wgConf = Singleton<WugongProvider>.Instance.GetConfById(wgInfo[i].Key);
            if(wgConf == null) {
                name.text = "普攻";
                level.gameObject.SetActive(false);
            } else {
                GameUtil.FreshItemNameWithQuality(name, wgConf.name, wgConf.quality);
                level.text = string.Format("Lv.{0}", wgInfo[i].Value);

                // 武功增加点击查看武功属性的相关信息
                AddButtonClick(go, (gameObject) => {
                    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemBookDetail, true, new object[] { wgConf.id + 20000, false }, null);
                });
            }  
        }
    }

    // 主要用于战斗、治愈暂时将status的状态改为index == 1 的全局结果
    private void SetBattleEntityAttribute(int index, BattleAttribute type, long value) {
        // Overwrites the first entry whose Key matches the attribute; with no such entry nothing
        // is stored, but the bar is still redrawn.
        foreach (var tuple in GetBattleEntity(index).Attrs) {
            if (tuple.Key == (int)type) {
                tuple.Value = value;
                break;
            }
        }

        var item = index == 1 ? item1 : item2;
        UpdateBattleItemUIAttribute(item, type, GetBattleEntity(index), index);
    }

    // 主要用于战斗
    private void AddBattleEntityAttributeValue(int index, BattleAttribute type, long value) {
        // Adds a signed delta to the first matching entry: HP 500 plus -120 becomes 380, and the
        // bar then shows 380 / 500 when MAX_HP is 500.
        foreach (var tuple in GetBattleEntity(index).Attrs) {
            if (tuple.Key == (int)type) {
                tuple.Value = tuple.Value + value;
                break;
            }
        }

        var item = index == 1 ? item1 : item2;
        UpdateBattleItemUIAttribute(item, type, GetBattleEntity(index), index);
    }

    /// <summary>
    /// Redraws only the bar for the given attribute, under the side's bottom object.
    /// </summary>
    private void UpdateBattleItemUIAttribute(GameObject obj, BattleAttribute type, PBBattleEntity battleEntity, int index) {
        GameObject bottomObj;
        if (index == 1) {
            bottomObj = bottomObj1;
        } else {
            bottomObj = bottomObj2;
        }

        if(type == BattleAttribute.HP)
        {
            Slider hp = CommonGameObject.GetChildComponent<Slider>(bottomObj, "hp");
            long cur = GameUtil.GetAttrValue(battleEntity.Attrs, BattleAttribute.HP);
            long max = GameUtil.GetAttrValue(battleEntity.Attrs, BattleAttribute.MAX_HP);
            // HP fill is cur divided by max, so 380 / 500 gives 0.76.
            hp.value = (float)(cur) / max;
            CommonGameObject.GetChildComponent<Text>(bottomObj, "hp/Text").text = string.Format("{0} / {1}", cur, max);

        } else if(type == BattleAttribute.NEILI)
        {
            Slider ap = CommonGameObject.GetChildComponent<Slider>(bottomObj, "ap");
            long cur = GameUtil.GetAttrValue(battleEntity.Attrs, BattleAttribute.NEILI);
            long max = GameUtil.GetAttrValue(battleEntity.Attrs, BattleAttribute.MAX_NEILI);
            // NEILI above its maximum shows a full bar, while the text still shows the raw
            // numbers.
            ap.value = (cur > max? 1 : (float)(cur) / max) ;
            CommonGameObject.GetChildComponent<Text>(bottomObj, "ap/Text").text = string.Format("{0} / {1}", cur, max);

        } else if(type == BattleAttribute.JUQI_VALUE)
        {
            Slider juqi = CommonGameObject.GetChildComponent<Slider>(bottomObj, "juqi");
            long cur = GameUtil.GetAttrValue(battleEntity.Attrs, BattleAttribute.JUQI_VALUE);

            // Juqi fills against a fixed 10000: 2500 gives 0.25 and anything above 10000 shows a
            // full bar; its label is blanked.
            juqi.value = (cur > 10000 ?  1 :cur / 10000.0f);
            CommonGameObject.GetChildComponent<Text>(bottomObj, "juqi/Text").text = "";
        }

    }

    // index 1 为自己 2为敌人
    private PBBattleEntity GetBattleEntity(int index) {
        // Any index other than 1 maps to TargetGroup.
        if (index == 1) {
            return data.SrcGroup;
        }
        return data.TargetGroup;
    }

    /// <summary>
    /// Passes each side's slot array and current step to GameUtil.SetTabStatus; it runs before a
    /// round, before a skill and after the step advance.
    /// </summary>
    private void UpdateWugongState()
    {
        GameUtil.SetTabStatus(myWugongs, myStep);
        GameUtil.SetTabStatus(otherWugongs, otherStep);
    }

    /// <summary>
    /// Panel lifecycle overrides that do no work; setup is done by the constructor and Start.
    /// </summary>
    public override void OnStart()
    {
        
    }

    public override void OnShow()
    {
        
    }
}
