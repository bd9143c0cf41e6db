/*
 * Lets the player pick a wugong sort order and closes itself. Each of three buttons posts
 * GEUpdateWugongShowType with a code: 1 for quality, 2 for level, 3 for weili.
 */
using UnityEngine;
using view;

public class WgSortPanel : PanelBase
{

    public override void OnStart()
    {
        var quality = CommonGameObject.GetChild(rootObj, "bg/btnQuality");
        var level = CommonGameObject.GetChild(rootObj, "bg/btnLevel");
        var weiLi = CommonGameObject.GetChild(rootObj, "bg/btnWeili");
        AddButtonClick(quality,OnSortClick,1);
        
        AddButtonClick(level,OnSortClick,2);
        AddButtonClick(weiLi,OnSortClick,3);
        
        AddBackButtonClick();
    }


    public override void OnShow()
    {
        
    }


    private void OnSortClick(GameObject go, int index)
    {
        // The chosen code travels as the event parameter, so listeners read the sort type from it.
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUpdateWugongShowType, false).AddParameter(index);
        // Hides the NameUIWgSort view after the choice is posted.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWgSort, false, null, null);
    }
    
}
