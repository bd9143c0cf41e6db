/*
 * Hero attribute detail panel with two tabs, each a button under btns paired with a content object
 * obj1 or obj2. Every OnShow resets the view to the first tab and refills both tabs from the
 * player's current attributes. The first tab shows base attributes, mastery attributes and the
 * four jobs, and the second shows percentage bonuses and title attributes. Text fields are found
 * by 1-based child paths, such as item1 for list index 0, so each attribute list must match the
 * number of items in the prefab.
 */
using DG.Tweening;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Protobuf;
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using view;

/// <summary>
/// 英雄属性详情界面
/// </summary>
public class HeroAttrDetailPanel : PanelBase
{
    /// <summary>
    /// Parallel arrays in which index i pairs a tab button with its content object; the size of 2
    /// sets how many tabs OnStart looks up.
    /// </summary>
    private GameObject[] btns = new GameObject[2];
    private GameObject[] objs = new GameObject[2];

    public override void OnStart()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i] = CommonGameObject.GetChild(rootObj, "btns/btn" + (i + 1));
            objs[i] = CommonGameObject.GetChild(rootObj, "obj" + (i + 1));


            int index = i;
            AddButtonClick(btns[i], OnTabClick, index);
        }

        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // Passing null as the button and 0 as the index selects the first tab on every show,
        // whichever tab was open before.
        OnTabClick(null, 0);
        updateAttrInfo();
    }

    void OnTabClick(GameObject go, int index)
    {
        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);
    }

    void updateAttrInfo()
    {
        // The list order decides placement: entry i fills base/item{i+1}, so reordering the list
        // moves values between rows.
        List<BattleAttribute> baseAttrs = new List<BattleAttribute>() { BattleAttribute.HIT, 
        BattleAttribute.DODGE, BattleAttribute.LIANJI, BattleAttribute.BONUS,
        BattleAttribute.XIUYANG,BattleAttribute.TIAOXI,BattleAttribute.JUQI};

        List<BattleAttribute> highAttrs = new List<BattleAttribute>()
        { BattleAttribute.QUAN_MASTER, BattleAttribute.JIAN_MASTER, BattleAttribute.DAO_MASTER, BattleAttribute.QIMEN_MASTER}; // 精通属性

        for (int i = 0; i < baseAttrs.Count; i++)
        {
            Text valueText = CommonGameObject.GetChildComponent<Text>(objs[0], string.Format("base/item{0}/Text", i + 1));
            Text descText = CommonGameObject.GetChildComponent<Text>(objs[0], string.Format("base/item{0}/Text1", i + 1));


            // The attribute value is cast to int before formatting, so any fractional part is
            // dropped.
            valueText.text = GameUtil.getAttrDesc((int)baseAttrs[i], (int)Singleton<PlayerManager>.Instance.GetAttrValueByAttrbute(baseAttrs[i]), true,false);

            // Cleared first, so an attribute that has no entry in attrDesc shows an empty
            // description.
            descText.text = "";
            if (StringConst.attrDesc.ContainsKey(baseAttrs[i]))
            {
                if (baseAttrs[i] == BattleAttribute.XIUYANG || baseAttrs[i] == BattleAttribute.TIAOXI)
                {
                    // The description gets 6% of the value, truncated: a value of 250 gives
                    // (int)15.0 = 15.
                    descText.text = string.Format(StringConst.attrDesc[baseAttrs[i]],
                        (int)(Singleton<PlayerManager>.Instance.GetAttrValueByAttrbute(baseAttrs[i])*0.06));
                }
                else if (baseAttrs[i] == BattleAttribute.JUQI)
                {
                    int count = (int)Singleton<PlayerManager>.Instance.GetAttrValueByAttrbute(baseAttrs[i]);
                    // Derived rate is 100 / (50 + count^0.55): count 0 gives 2.0, and count 100
                    // gives 100 / (50 + 12.59) ≈ 1.60; the double goes in unrounded, so the format
                    // string decides how it displays.
                    double n = 50 + Math.Pow(count, 0.55);
                    double ret = 100 / n;
                    descText.text = string.Format(StringConst.attrDesc[baseAttrs[i]],
                       ret);
                }
                else
                {
                    // Other attributes also show no description here, even when attrDesc has an
                    // entry for them.
                    descText.text = "";
                }
            }

        }

        for (int i = 0; i < highAttrs.Count; i++)
        {
            Text text = CommonGameObject.GetChildComponent<Text>(objs[0], string.Format("high/item{0}/Text", i + 1));

            text.text = GameUtil.getAttrDesc((int)highAttrs[i], (int)Singleton<PlayerManager>.Instance.GetAttrValueByAttrbute(highAttrs[i]), true, false);
        }


        // Loops over job ids 1 to 4; the row for the player's own job adds its level taken from
        // numInfo and hides its state object, while every other row keeps the state object shown.
        for (int i = 0; i < 4; i++)
        {
            Text text = CommonGameObject.GetChildComponent<Text>(objs[0], string.Format("job/item{0}/Text", i + 1));
            GameObject go = CommonGameObject.GetChild(objs[0], string.Format("job/item{0}/state", i + 1));
            text.text = StringConst.jobName[i + 1];
            go.SetActive(true);

            if (Singleton<PlayerManager>.Instance.GetMenpai() == i + 1)
            {
                text.text = StringConst.jobName[i + 1] + "     "+StringConst.numInfo[Singleton<PlayerManager>.Instance.GetMenpaiLevel()]+"阶";
                go.SetActive(false);
            }

        }


        List<BattleAttribute> leftAttrs = new List<BattleAttribute>()
        { BattleAttribute.HP_PERCENT, BattleAttribute.DEFENCE_PERCENT, BattleAttribute.ATTACK_PERCENT, BattleAttribute.NEILI_PERCENT};

        // This list holds eight entries, so the high section needs items item1 to item8.
        List<BattleAttribute> rightAttrs = new List<BattleAttribute>()
        { BattleAttribute.QUAN_WEILI_PERCENT, BattleAttribute.DAO_WEILI_PERCENT, BattleAttribute.JIAN_WEILI_PERCENT, BattleAttribute.QI_WEILI_PERCENT,
                BattleAttribute.ALL_WEILI_PERCENT, BattleAttribute.LIANJI, BattleAttribute.BONUS, BattleAttribute.NEILI_PERCENT};


        for (int i = 0; i < leftAttrs.Count; i++)
        {
            Text text = CommonGameObject.GetChildComponent<Text>(objs[1], string.Format("base/item{0}/Text", i + 1));

            text.text = GameUtil.getAttrDesc((int)leftAttrs[i], (int)Singleton<PlayerManager>.Instance.GetAttrValueByAttrbute(leftAttrs[i]), true, false);
        }

        for (int i = 0; i < rightAttrs.Count; i++)
        {
            Text text = CommonGameObject.GetChildComponent<Text>(objs[1], string.Format("high/item{0}/Text", i + 1));

            text.text = GameUtil.getAttrDesc((int)rightAttrs[i], (int)Singleton<PlayerManager>.Instance.GetAttrValueByAttrbute(rightAttrs[i]), true, false);
        }


        //渲染称号
        GameObject parentGo = CommonGameObject.GetChild(objs[1], "list/Viewport/Content");
        GameObject titleItem = CommonGameObject.GetChild(parentGo, "Text");
        // Called before any title lines are added, using the same "items" key that
        // getListItemPerfab uses below.
        destoryAllPerfabItems("items");


        //当前称号
        string title = Singleton<TitleManager>.Instance.GetCurrentTitleAttr();
        // An empty string means there is no current title, and then no line is created for it.
        if (!title.Equals(""))
        {
            GameUtil.InitPrefabItem(parentGo, getListItemPerfab("items", titleItem), delegate (GameObject o)
            {
                o.GetComponent<Text>().text = title;
            });
        }

        //获取称号的信息
        foreach (var attr in Singleton<TitleManager>.Instance.GetTitleAttrInfo())
        {

            // One text line is added for each title attribute entry; its value goes to getAttrDesc
            // without a cast, and its third flag is false, unlike the other calls in this file.
            GameUtil.InitPrefabItem(parentGo, getListItemPerfab("items", titleItem), delegate (GameObject o)
            {
                o.GetComponent<Text>().text = GameUtil.getAttrDesc((int)attr.Key, attr.Value, false, false);
            });
        }
    }


}
