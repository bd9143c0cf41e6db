/*
 * Builds an auto-sell request from six quality toggles and one of seven level pages. The toggles
 * live in qualityList as 0 or 1 and persist across shows, while the level resets to 0 on each
 * show. Each redraw shows the equipment count for every quality at the current level. The sell
 * button sends the level and all six flags, then closes the view.
 */
using System.Collections.Generic;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class SellPanel : PanelBase
{
    private GameObject[] qualitys = new GameObject[6];
    private GameObject[] levels = new GameObject[7];
    /// <summary>
    /// One flag per quality button, with 1 meaning selected; index i stands for quality i + 1.
    /// </summary>
    List<int> qualityList = new List<int> { 0, 0, 0, 0, 0, 0 };
    private Text pageText;
    private GameObject btnPre;
    private GameObject btnNext;
    private GameObject btnSell;
    /// <summary>
    /// 0 means all levels, and 1 to 6 select a tier.
    /// </summary>
    private int currentLevel;
    public override void OnStart()
    {
        for (int i = 0; i < qualitys.Length; i++)
        {
            qualitys[i] = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/item" + (i + 1));
            AddButtonClick(qualitys[i], ChooseQualityClick, i);
        }
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = CommonGameObject.GetChild(rootObj, "content/page/item" + (i + 1));
        }
        pageText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/count/Text");
        btnPre = CommonGameObject.GetChild(rootObj, "content/btnPre");
        btnNext = CommonGameObject.GetChild(rootObj, "content/btnNext");
        btnSell = CommonGameObject.GetChild(rootObj, "content/btnSell");
        AddButtonClick(btnPre, OnPageChangeClick, -1);
        AddButtonClick(btnNext, OnPageChangeClick, 1);
        AddButtonClick(btnSell, OnSellClick);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        currentLevel = 0;
        UpdateUIInfo();
    }

    private void OnPageChangeClick(GameObject go,int change)
    {
        // Paging wraps: previous from 0 goes to 6, and next from 6 goes to 0.
        currentLevel += change;
        if(currentLevel < 0)
        {
            currentLevel = 6;
        }
        if(currentLevel > 6)
        {
            currentLevel = 0;
        }
        UpdateUIInfo();
    }

    private void ChooseQualityClick(GameObject go,int index)
    {
        // Flips the flag between 0 and 1.
        if(qualityList[index] == 0)
        {
            qualityList[index] = 1;
        }
        else if(qualityList[index] == 1)
        {
            qualityList[index] = 0;
        }
        UpdateUIInfo();
    }

    private void UpdateUIInfo()
    {
        for (int i = 0; i < qualitys.Length; i++)
        {
            GameObject state = CommonGameObject.GetChild(qualitys[i], "state");
            Text countTxt = CommonGameObject.GetChildComponent<Text>(qualitys[i], "count");
            state.SetActive(qualityList[i] == 1);
            countTxt.text = "*" + Singleton<EquipManager>.Instance.GetEquipCountByQualityAndLevel(i + 1, currentLevel);
        }
        GameUtil.SetTabStatus(levels, currentLevel);
        if(currentLevel == 0)
        {
            pageText.text = "全部";
        }
        else
        {
            // numInfo is indexed by level, so it needs entries for 1 to 6.
            pageText.text = StringConst.numInfo[currentLevel] + "阶";
        }
    }

    public void OnSellClick(GameObject go)
    {
        // Key carries the level and Value the six flags in quality order; level 2 with only the
        // first quality selected sends 2 and [1,0,0,0,0,0].
        PBPairIntIntList msgPairIntIntList = new PBPairIntIntList();
        PBIntList msgIntList = new PBIntList();
        msgPairIntIntList.Key = currentLevel;
        for (int i = 0; i < qualityList.Count; i++)
        {
            msgIntList.List.Add(qualityList[i]);
        }
        msgPairIntIntList.Value = msgIntList;
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.AutoSellEquip, msgPairIntIntList);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISell, false, null, null);
    }
}
