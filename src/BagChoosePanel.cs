/*
 * Filter picker for the equipment bag: three groups of toggle buttons (six quality, six level,
 * eight type) each write 0 or 1 into a parallel flag list, and every toggle redraws all check
 * marks. OnStart must bind the buttons before OnShow redraws them. The confirm button hands the
 * three lists, in quality, level, type order, to the callback passed as args[0], then hides the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;
using Protobuf;

public class BagChoosePanel : PanelBase
{

    GameObject[] qualitys = new GameObject[6];
    GameObject[] levels = new GameObject[6];
    GameObject[] types = new GameObject[8];

    /// <summary>
    /// Index i holds the flag for button item{i+1}, and 1 means selected. The lists live as long as
    /// the panel object, so selections carry over between showings.
    /// </summary>
    List<int> qualityList = new List<int> { 0, 0, 0, 0, 0, 0 };
    List<int> levelList = new List<int> { 0, 0, 0, 0, 0, 0 };
    List<int> typeList = new List<int> { 0, 0, 0, 0, 0, 0, 0, 0 };

    GameObject btnSure;

    public override void OnStart()
    {
        for (var i = 0; i < qualitys.Length; i++)
        {
            qualitys[i] = CommonGameObject.GetChild(rootObj, $"content/quality/Viewport/Content/item{i + 1}");
            // The loop index is passed as the click argument so the handler knows which flag to
            // flip.
            AddButtonClick(qualitys[i], ChooseQualityClick, i);
        }
        for (var i = 0; i < levels.Length; i++)
        {
            levels[i] = CommonGameObject.GetChild(rootObj, $"content/level/Viewport/Content/item{i + 1}");
            AddButtonClick(levels[i], ChooseLevelClick, i);
        }
        for (var i = 0; i < types.Length; i++)
        {
            types[i] = CommonGameObject.GetChild(rootObj, $"content/types/Viewport/Content/item{i + 1}");
            AddButtonClick(types[i], ChooseTypeClick, i);
        }

        btnSure = CommonGameObject.GetChild(rootObj, "content/btnSure");
        AddButtonClick(btnSure, OnChooseClick);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        UpdateUIInfo();
    }

    void OnChooseClick(GameObject go)
    {
        // The callback receives these list instances themselves, in this fixed order; BagPanel
        // passes them on to GetAllEquipByChooseInfo.
        var ret = new List<List<int>>();
        ret.Add(qualityList);
        ret.Add(levelList);
        ret.Add(typeList);


        ((System.Action<List<List<int>>>)args[0])(ret);

        // The panel is hidden only after the callback has run, so the caller has already rebuilt
        // its list by then.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBagChoose, false);
    }

    void ChooseQualityClick(GameObject go, int index)
    {
        // Flips 0 to 1 and 1 to 0; any other value is left as is.
        if (qualityList[index] == 0) qualityList[index] = 1;
        else if (qualityList[index] == 1) qualityList[index] = 0;

        UpdateUIInfo();
    }

    void ChooseLevelClick(GameObject go, int index)
    {
        if (levelList[index] == 0) levelList[index] = 1;
        else if (levelList[index] == 1) levelList[index] = 0;

        UpdateUIInfo();
    }
    void ChooseTypeClick(GameObject go, int index)
    {
        if (typeList[index] == 0) typeList[index] = 1;
        else if (typeList[index] == 1) typeList[index] = 0;

        UpdateUIInfo();
    }

    /// <summary>
    /// Shows each button's state child when its flag is 1 and hides it otherwise.
    /// </summary>
    void UpdateUIInfo()
    {
        for (var i = 0; i < qualitys.Length; i++)
        {
            var state = CommonGameObject.GetChild(qualitys[i], $"state");
            var stateText = CommonGameObject.GetChildComponent<Text>(qualitys[i], "Text");

            state.SetActive(qualityList[i] == 1);
        }

        for (var i = 0; i < levels.Length; i++)
        {
            var state = CommonGameObject.GetChild(levels[i], $"state");
            var stateText = CommonGameObject.GetChildComponent<Text>(levels[i], "Text");

            state.SetActive(levelList[i] == 1);
        }

        for (var i = 0; i < types.Length; i++)
        {
            var state = CommonGameObject.GetChild(types[i], $"state");
            var stateText = CommonGameObject.GetChildComponent<Text>(types[i], "Text");

            state.SetActive(typeList[i] == 1);
        }
    }


}
