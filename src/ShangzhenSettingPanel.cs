/*
 * Lets the player choose values for a three-by-three grid: three rows, each with a column 0
 * choice, a column 1 choice and a Zhenfa entry. Selections live in info and reset to 1 on each
 * show. The previous and next buttons step a cell within its range and redraw all the labels, and
 * the detail button opens a view for the chosen value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using view;

public class ShangzhenSettingPanel : PanelBase
{

    /// <summary>
    /// info[row][column] is the selected number for each cell, counted from 1.
    /// </summary>
    List<List<int>> info = new List<List<int>>();

    public override void OnStart()
    {
        GameObject btnSave = CommonGameObject.GetChild(rootObj, "btnSave");
        this.AddButtonClick(btnSave, OnSaveClick);
        for (int i = 0; i < 3; i++)
        {
            GameObject item = CommonGameObject.GetChild(rootObj, "list/Viewport/Content/item" + (i + 1));
            for (int j = 0; j < 3; j++)
            {
                GameObject info = CommonGameObject.GetChild(item, "info" + (j + 1));
                GameObject btnDetail = CommonGameObject.GetChild(info, "btnDetail");
                GameObject btnPre = CommonGameObject.GetChild(info, "btnPre");
                GameObject btnNext = CommonGameObject.GetChild(info, "btnNext");
                Text txt = CommonGameObject.GetChildComponent<Text>(info, "Text");
                // Clicks carry the cell as (row, column); paging clicks also carry a step of -1 or
                // 1 as the first item.
                this.AddButtonClick(btnDetail, OnDetailClick, new Tuple<int, int>(i, j));
                this.AddButtonClick(btnPre, OnPageClick, new Tuple<int, int, int>(-1, i, j));
                this.AddButtonClick(btnNext, OnPageClick, new Tuple<int, int, int>(1, i, j));
            }
        }
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        //初始化数据
        info.Clear();
        for (int i = 0; i < 3; i++)
        {
            List<int> temp = new List<int>();
            // Rows are rebuilt on every show after clearing the list, so it always holds three.
            info.Add(temp);
            for (int j = 0; j < 3; j++)
            {
                temp.Add(1);
            }
        }
    }

    void OnDetailClick(GameObject go, Tuple<int, int> tuple)
    {
        // Column 0 opens the formation detail view and column 1 the attribute detail view, each
        // given the selected value. Column 2 has no detail.
        if (tuple.Item2 == 0)
        {
            Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIWgFormationDetail, true, new object[]
            {
                info[tuple.Item1][tuple.Item2],
            });
        }
        else if (tuple.Item2 == 1)
        {
            Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIJmAttrDetail, true, new object[]
            {
                info[tuple.Item1][tuple.Item2],
            });
        }
    }

    void OnPageClick(GameObject go, Tuple<int, int, int> tuple)
    {
        // Applies the step, then wraps within the column's range: 1 to 6 for column 0, 1 to 2 for
        // column 1, and 1 to the Zhenfa config count for column 2. In column 0, 6 plus 1 becomes 1
        // and 1 minus 1 becomes 6.
        info[tuple.Item2][tuple.Item3] += tuple.Item1;
        if (tuple.Item3 == 0)
        {
            if (info[tuple.Item2][tuple.Item3] > 6)
            {
                info[tuple.Item2][tuple.Item3] = 1;
            }
            if (info[tuple.Item2][tuple.Item3] < 1)
            {
                info[tuple.Item2][tuple.Item3] = 6;
            }
        }
        else if (tuple.Item3 == 1)
        {
            if (info[tuple.Item2][tuple.Item3] > 2)
            {
                info[tuple.Item2][tuple.Item3] = 1;
            }
            if (info[tuple.Item2][tuple.Item3] < 1)
            {
                info[tuple.Item2][tuple.Item3] = 2;
            }
        }
        else if (tuple.Item3 == 2)
        {
            if (info[tuple.Item2][tuple.Item3] > Singleton<ZhenfaProvider>.Instance.GetAllConfig().Count)
            {
                info[tuple.Item2][tuple.Item3] = 1;
            }
            if (info[tuple.Item2][tuple.Item3] < 1)
            {
                info[tuple.Item2][tuple.Item3] = Singleton<ZhenfaProvider>.Instance.GetAllConfig().Count;
            }
        }

        // All nine labels are redrawn, not just the changed one.
        UpdateUIInfo();
    }

    void UpdateUIInfo()
    {
        for (int i = 0; i < info.Count; i++)
        {
            for (int j = 0; j < info[i].Count; j++)
            {
                Text txt = CommonGameObject.GetChildComponent<Text>(rootObj, "list/Viewport/Content/item" + (i + 1) + "/info" + (j + 1) + "/Text");
                // Columns 0 and 1 show a fixed prefix followed by the number. Column 2 shows the
                // name of the Zhenfa config with that id.
                if (j == 0)
                {
                    txt.text = "武学组合" + info[i][j];
                }
                else if (j == 1)
                {
                    txt.text = "奇针页" + info[i][j];
                }
                else if (j == 2)
                {
                    txt.text = Singleton<ZhenfaProvider>.Instance.GetConfById(info[i][j]).name;
                }
            }
        }
    }


    void OnSaveClick(GameObject go)
    {
    }


}
