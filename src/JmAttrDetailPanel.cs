/*
 * Sums stat bonuses for eight meridian configs, ids 1 to 8, from the player's QizhenInfo, which
 * maps a position to a qizhen config id. It counts open meridians and positions, and collects
 * meridian bonuses and per-type qizhen attributes into dictionaries. The list is then rebuilt in
 * this order: the spirit-pivot bonus section, the meridian bonus section, and one section for each
 * qizhen type found.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using view;
using System.Linq;

public class JmAttrDetailPanel : PanelBase
{
    Text titleText, info1Text, info2Text, info3Text;
    GameObject content, titlePrefab, itemPrefab;
    public override void OnStart()
    {
        titleText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/title/name");
        info1Text = CommonGameObject.GetChildComponent<Text>(rootObj, "list/info1");
        info2Text = CommonGameObject.GetChildComponent<Text>(rootObj, "list/info2");
        info3Text = CommonGameObject.GetChildComponent<Text>(rootObj, "list/info3");
        content = CommonGameObject.GetChild(rootObj, "list/Viewport/Content");
        titlePrefab = CommonGameObject.GetChild(content, "title");
        itemPrefab = CommonGameObject.GetChild(content, "Text");
        AddBackButtonClick();
    }
    public override void OnShow()
    {
        int totalCount = 0, totalCount2 = 0, jingmaCount = 0;
        Dictionary<BattleAttribute, int> jmAttrList = new Dictionary<BattleAttribute, int>();
        Dictionary<QizhenType, Dictionary<BattleAttribute, int>> qzTypeAttrList = new Dictionary<QizhenType, Dictionary<BattleAttribute, int>>();
        // Meridian config ids run from 1 to 8, so i + 1 is used.
        for (int i = 0; i < 8; i++)
        {
            int oneMaiCountUp = 0, oneMaiCountUpQuality = 0;
            QizhenMaiCfg qzConfData = Singleton<QizhenMaiProvider>.Instance.GetConfById(i + 1);
            for (int j = 0; j < qzConfData.zhen_infos.Count; j++)
            {
                int qzPos = qzConfData.zhen_infos[j];
                // A position counts as opened when it is a key in QizhenInfo, even with the value
                // 0. A non-zero value is the config id of the qizhen set there.
                if (Singleton<PlayerManager>.Instance.QizhenInfo.ContainsKey(qzPos))
                {
                    totalCount++;
                    oneMaiCountUp++;
                    if (Singleton<PlayerManager>.Instance.QizhenInfo[qzPos] != 0)
                    {
                        QizhenCfg qzCfg = Singleton<QizhenProvider>.Instance.GetConfById(Singleton<PlayerManager>.Instance.QizhenInfo[qzPos]);
                        if (qzCfg != null)
                        {
                            totalCount2++;
                            // Only a qizhen that meets the meridian's active_quality counts
                            // towards its second bonus.
                            if (qzCfg.quality >= qzConfData.active_quality)
                            {
                                oneMaiCountUpQuality++;
                            }
                            if (!qzTypeAttrList.ContainsKey(qzCfg.type))
                            {
                                qzTypeAttrList[qzCfg.type] = new Dictionary<BattleAttribute, int>();
                            }
                            if (qzTypeAttrList[qzCfg.type].ContainsKey(qzCfg.attr.key))
                            {
                                // Attributes of the same kind within one qizhen type add up. Two
                                // EQUIP qizhen that both give +5 to one stat list +10.
                                qzTypeAttrList[qzCfg.type][qzCfg.attr.key] += qzCfg.attr.value;
                            }
                            else
                            {
                                qzTypeAttrList[qzCfg.type][qzCfg.attr.key] = qzCfg.attr.value;
                            }
                        }
                    }
                }
            }

            // attr1 is granted when every position of the meridian is opened. attr2 is granted
            // when every position holds a qizhen of enough quality. With 4 positions all open but
            // only 3 of enough quality, only attr1 applies.
            if (oneMaiCountUp >= qzConfData.zhen_infos.Count)
            {
                jingmaCount++;
                if (jmAttrList.ContainsKey(qzConfData.attr1.key))
                {
                    jmAttrList[qzConfData.attr1.key] += qzConfData.attr1.value;
                }
                else
                {
                    jmAttrList[qzConfData.attr1.key] = qzConfData.attr1.value;
                }
            }
            if (oneMaiCountUpQuality >= qzConfData.zhen_infos.Count)
            {
                if (jmAttrList.ContainsKey(qzConfData.attr2.key))
                {
                    jmAttrList[qzConfData.attr2.key] += qzConfData.attr2.value;
                }
                else
                {
                    jmAttrList[qzConfData.attr2.key] = qzConfData.attr2.value;
                }
            }


        }

        List<Tuple<int, long>> qzList = Singleton<PlayerManager>.Instance.GetItemListByType(ItemType.QIZHEN);
        titleText.text = "奇针页" + args[0];
        info1Text.text = "开启经脉：" + jingmaCount;
        info2Text.text = "打通穴位：" + totalCount;
        // Shows the number of entries in the qizhen item list, not a sum of item counts.
        info3Text.text = "拥有奇针：" + qzList.Count;

        // Both pools are cleared before the rows are rebuilt, so an earlier showing leaves no rows
        // behind.
        destoryAllPerfabItems("title");
        destoryAllPerfabItems("item");


        GameUtil.InitPrefabItem(content, getListItemPerfab("title", titlePrefab), o =>
        {
            CommonGameObject.GetChildComponent<Text>(o, "name").text = "灵枢加成";
        });
        // With no current config, the section shows a single no-bonus row.
        QizhenLsCfg currentConf = GameUtil.GetCurrentQizhenLsCfg();
        if (currentConf != null)
        {
            for(int i = 0; i < currentConf.add_attr.Count; i++)
            {
                GameUtil.InitPrefabItem(content, getListItemPerfab("item", itemPrefab), o =>
                {
                    o.GetComponent<Text>().text = GameUtil.getAttrDesc((int)currentConf.add_attr[i].key, currentConf.add_attr[i].value);
                });
            }
        }
        else
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("item", itemPrefab), o =>
            {
                o.GetComponent<Text>().text = "无加成";
            });
        }

        GameUtil.InitPrefabItem(content, getListItemPerfab("title", titlePrefab), o=>
        {
            CommonGameObject.GetChildComponent<Text>(o, "name").text = "经脉加成";
        });
        // The meridian section can be empty below its title when no meridian is complete.
        foreach (var attr in jmAttrList)
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("item", itemPrefab), o=>
            {
                o.GetComponent<Text>().text = GameUtil.getAttrDesc((int)attr.Key, attr.Value);
            });
        }

        // Each qizhen type found adds a title row chosen by its type, followed by one row per
        // summed attribute.
        foreach (var qzTypeAttr in qzTypeAttrList)
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("title", titlePrefab), o =>
            {
                Text tmpText = CommonGameObject.GetChildComponent<Text>(o, "name");
                if (qzTypeAttr.Key == QizhenType.BASE)
                {
                    tmpText.text = "基础加成";
                }
                else if (qzTypeAttr.Key == QizhenType.EQUIP)
                {
                    tmpText.text = "装备加成";
                }
                else if (qzTypeAttr.Key == QizhenType.KANGXING)
                {
                    tmpText.text = "抗性加成";
                }
                else if (qzTypeAttr.Key == QizhenType.WUXUE)
                {
                    tmpText.text = "武学加成";
                }
                else if (qzTypeAttr.Key == QizhenType.KEXING)
                {
                    tmpText.text = "克性加成";
                }
                else if (qzTypeAttr.Key == QizhenType.TESHU)
                {
                    tmpText.text = "特殊加成";
                }
            });
            foreach (var attr in qzTypeAttr.Value)
            {
                GameUtil.InitPrefabItem(content, getListItemPerfab("item", itemPrefab), o =>
                {
                    o.GetComponent<Text>().text = GameUtil.getAttrDesc((int)attr.Key, attr.Value);
                });
            }
        }
    }
}
