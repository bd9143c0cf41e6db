/*
 * Lets the player choose a wugong display filter across two tabs. Tab 0 has eight check items plus
 * three single-choice items, and tab 1 has fifteen attribute toggles built from a prefab.
 * Selections live in checkStates, attrStates and chooseSingleType; UpdateObj1State and
 * UpdateObj2State redraw them, and every tab change clears them. Saving posts a
 * GEUpdateWugongShowType event describing the choice and then closes the panel.
 */
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class WgChoosePanel : PanelBase
{
    private GameObject[] objs = new GameObject[2];
    private Button[] btns = new Button[2];
    private GameObject[] checkObjs = new GameObject[8];
    private GameObject[] singleObjs = new GameObject[3];
    /// <summary>
    /// checkStates and attrStates hold 0 or 1 per item. chooseSingleType is -1 when no single item
    /// is chosen, and tabPage is -1 until a tab is first shown.
    /// </summary>
    private int[] checkStates = new int[8];
    private int chooseSingleType = -1;
    private int[] attrStates = new int[15];
    private int tabPage = -1;

    private GameObject prefab;

    public override void OnStart()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "btns/btn" + (i + 1));
            objs[i] = CommonGameObject.GetChild(rootObj, "obj" + (i + 1));
            AddButtonClick(btns[i], OnChooseTabClick, i);
        }

        for (int i = 0; i < checkObjs.Length; i++)
        {
            checkStates[i] = 0;
            checkObjs[i] = CommonGameObject.GetChild(objs[0], "item" + (i + 1));
            AddButtonClick(checkObjs[i], OnCheckObjClick, i);
        }

        for (int i = 0; i < singleObjs.Length; i++)
        {
            singleObjs[i] = CommonGameObject.GetChild(objs[0], "item1_" + (i + 1));
            AddButtonClick(singleObjs[i], OnSingleObjClick, i);
        }

        
        prefab= CommonGameObject.GetChild(objs[1],"item");
        var save = CommonGameObject.GetChild(rootObj, "bg/btnSave");
        AddButtonClick(save, OnSaveClick);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // Shows tab 0. If tabPage is already 0 from an earlier opening, OnChooseTabClick returns
        // early and the previous tab 0 choices are kept.
        OnChooseTabClick(null, 0);
        destoryAllPerfabItems("items");
        // Builds one attribute row per attrStates entry (15 rows), each labelled by the attribute
        // id at the same index in StringConst.wugongSortAttrType.
        for (int i = 0; i < attrStates.Length; i++)
        {
            attrStates[i] = 0;
            GameUtil.InitPrefabItem(objs[1], getListItemPerfab("items", prefab),(o)=>
            {
                GameUtil.SetButtonText(o,Singleton<AttrNameProvider>.Instance.GetAttrDescById(StringConst.wugongSortAttrType[i]));
                AddButtonClick(o,OnAttrObjClick,i); 
            });
        }
        
    }

    private void OnChooseTabClick(GameObject go, int index)
    {
        if (tabPage == index)
        {
            return;
        }
        tabPage = index;
        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);

        for (int i = 0; i < checkStates.Length; i++)
        {
            checkStates[i] = 0;
        }

        for (int i = 0; i < attrStates.Length; i++)
        {
            attrStates[i] = 0;
        }

        chooseSingleType = -1;
        UpdateObj1State();
        UpdateObj2State();
    }

    private void OnCheckObjClick(GameObject go, int index)
    {
        if (checkStates[index] == 0)
        {
            checkStates[index] = 1;
        }
        else
        {
            checkStates[index] = 0;
        }

        // Item 0 excludes the others: checking it clears items 1 to 7, and checking any of items 1
        // to 7 clears item 0. Unchecking an item changes nothing else.
        if (checkStates[index] == 1)
        {
            if (index == 0)
            {
                for (int i = 1; i < checkStates.Length; i++)
                {
                    checkStates[i] = 0;
                }
            }
            else
            {
                checkStates[0] = 0;
            }
        }

        UpdateObj1State();
    }

    private void OnSingleObjClick(GameObject go, int index)
    {
        // Clicking the chosen single item again clears the choice back to -1, so at most one of
        // the three is ever marked.
        if (chooseSingleType == index)
        {
            chooseSingleType = -1;
        }
        else
        {
            chooseSingleType = index;
        }

        UpdateObj1State();
    }

    private void UpdateObj1State()
    {
        for (int i = 0; i < checkObjs.Length; i++)
        {
            CommonGameObject.GetChild(checkObjs[i], "state").SetActive(checkStates[i] == 1);
        }

        for (int i = 0; i < singleObjs.Length; i++)
        {
            CommonGameObject.GetChild(singleObjs[i], "state").SetActive(chooseSingleType == i);
        }
    }

    private void OnAttrObjClick(GameObject go, int index)
    {
        if (attrStates[index] == 0)
        {
            attrStates[index] = 1;
        }
        else
        {
            attrStates[index] = 0;
        }

        UpdateObj2State();
    }

    private void UpdateObj2State()
    {
        // Indexes attrStates by list position, so the list must not hold more items than
        // attrStates has entries.
        for (int i = 0; i < getListItems("items").Count; i++)
        {
            CommonGameObject.GetChild(getListItems("items")[i], "state").SetActive(attrStates[i] == 1);
        }
    }

    /// <summary>
    /// A save counts only when a single item is chosen or when any check or attribute toggle is on;
    /// otherwise the panel just closes without posting an event.
    /// </summary>
    private void OnSaveClick(GameObject go)
    {
        bool chooseSingle = chooseSingleType >= 0;
        bool chooseTab = false;

        for (int i = 0; i < checkStates.Length; i++)
        {
            if (checkStates[i] == 1)
            {
                chooseTab = true;
                break;
            }
        }

        if (!chooseTab)
        {
            for (int i = 0; i < attrStates.Length; i++)
            {
                if (attrStates[i] == 1)
                {
                    chooseTab = true;
                    break;
                }
            }
        }

        if (chooseSingle || chooseTab)
        {
            // Parameters are added in a fixed order: chooseSingleType, which may be -1, then, only
            // when a toggle is on, tabPage and the state array for that tab.
            ClientEvent clientEvent =
                Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUpdateWugongShowType, false);
            
            clientEvent.AddParameter(chooseSingleType);
            if (chooseTab)
            {
                clientEvent.AddParameter(tabPage);
                if (tabPage == 0)
                {
                    clientEvent.AddParameter(checkStates);
                }
                else
                {
                    clientEvent.AddParameter(attrStates);
                }
            }
        }

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWgChoose, false);
    }
}
