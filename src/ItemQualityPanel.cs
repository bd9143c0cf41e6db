/*
 * A panel of five toggles. chooseState holds 0 or 1 for each toggle. OnStart fills it, and
 * OnStateClick flips it while showing or hiding that toggle's check image. Confirming passes the
 * list to the Action<List<int>> in args[3] and closes the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;
using static UnityEngine.UI.Text;

public class ItemQualityPanel : PanelBase
{
    GameObject[] btnGroup = new GameObject[5];
    List<int> chooseState = new List<int>();
    GameObject btnSure;
    public override void OnStart()
    {
        AddBackButtonClick();
        for (int i = 0; i < btnGroup.Length; i++)
        {
            int d = i;
            chooseState.Add(0);
            btnGroup[i] =  CommonGameObject.GetChild(rootObj, "bg/item" + (i + 1));
            AddButtonClick(btnGroup[i], OnStateClick, d);
        }
        btnSure = CommonGameObject.GetChild(rootObj, "bg/btnSure");
        AddButtonClick(btnSure, OnSureClick);
    }

    public override void OnShow()
    {
        if ((int)args[1] == 1)
        {
        }
        else if ((int)args[1] == 2)
        {
        }
        else if ((int)args[1] == 3)
        {
        }
        else if ((int)args[1] == 4)
        {

        }
    }
    public  void OnSureClick(GameObject go)
    {
        if (((Action<List<int>>)args[3]) != null)
            ((Action<List<int>>)args[3])(chooseState);
        IL_UIManager.GetInstance().ShowView(GameSetting.NameUIItemQuality, false);
    }

    public void OnStateClick(GameObject go,int index)
    {
        if(chooseState[index] == 0)
        {
            chooseState[index] = 1;
            // The check image under each toggle mirrors its chooseState entry.
            CommonGameObject.GetChild(btnGroup[index], "check/Image").SetActive(true);
        }
        else
        {
            chooseState[index] = 0;
            CommonGameObject.GetChild(btnGroup[index], "check/Image").SetActive(false);
        }
        
    }
}
