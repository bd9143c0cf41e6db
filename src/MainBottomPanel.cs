/*
 * Runs the main screen's bottom tab bar. Six buttons each select one of the views listed by
 * IL_UIManager.GetMainBottomUiName, showing the chosen view and hiding the rest. Button clicks and
 * GEFunTrace events both go through OnBtnClick with a tab index and a mode that is passed to the
 * shown view. chooseIndex holds the active tab, so selecting it again does nothing. OnShow also
 * shifts the bar on tall screens, opens tab 0, may open the guide and registers a hot tip for each
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class MainBottomPanel : PanelBase
{
    /// <summary>
    /// -1 means no tab is chosen yet, so the first OnBtnClick with index 0 is not skipped.
    /// </summary>
    int chooseIndex = -1;
    Button[] btnGroup = new Button[6];
    bool posOffsetDone = false;

	public override void OnStart ()
	{
       for(int i = 0; i < btnGroup.Length ;i ++)
        {
            var temp = i;
            // Buttons are found by the names btn1 to btn6, while the index passed to OnBtnClick
            // starts at 0.
            btnGroup[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btns/btn" + (i + 1));
            this.AddButtonClick(btnGroup[i], OnBtnClick, new object[] { temp, 0 });
        }
        RegisterEvent(GameEventID.GEFunTrace, OnFunTrace);
    }

	public override void OnShow()
	{
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Applies at most once, and only when the height is at least twice the width.
        if ( !posOffsetDone && (screenHeight/screenWidth) >= 2.0f )
        {
            posOffsetDone = true;
            // Lowers y by y times half the excess of the ratio over 2. For a 1080x2340 screen the
            // ratio is about 2.167, so y drops by about 8.3 percent of itself.
            rootObj.transform.position = new Vector3(rootObj.transform.position.x, rootObj.transform.position.y - rootObj.transform.position.y * ((screenHeight / screenWidth) - 2.0f) / 2f, rootObj.transform.position.z);
        }

        OnBtnClick(null, new object[] { 0, 0 });

        if (GameUtil.CheckNewAccountGuide())
        {
            IL_UIManager.Instance.ShowView(GameSetting.NameUIGuide, true, new object[] { 1 });
        }

        // Each of the six buttons registers its own tip key with the same two 8f values, in button
        // order.
        var hotAdd = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotAdd.AddParameter(this);
        hotAdd.AddParameter(btnGroup[0].gameObject);
        hotAdd.AddParameter(new object[] { StringKey.MAIN_TIPS, 8f, 8f });

        var hotAdd1 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotAdd1.AddParameter(this);
        hotAdd1.AddParameter(btnGroup[1].gameObject);
        hotAdd1.AddParameter(new object[] { StringKey.MAIN_FORMATION_TIPS, 8f, 8f });

        var hotAdd2 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotAdd2.AddParameter(this);
        hotAdd2.AddParameter(btnGroup[2].gameObject);
        hotAdd2.AddParameter(new object[] { StringKey.MAIN_BAG_TIPS, 8f, 8f });

        var hotAdd3 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotAdd3.AddParameter(this);
        hotAdd3.AddParameter(btnGroup[3].gameObject);
        hotAdd3.AddParameter(new object[] { StringKey.MAIN_MENPAI_TIPS, 8f, 8f });

        var hotAdd4 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotAdd4.AddParameter(this);
        hotAdd4.AddParameter(btnGroup[4].gameObject);
        hotAdd4.AddParameter(new object[] { StringKey.MAIN_WUGONG_TIPS, 8f, 8f });

        var hotAdd5 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotAdd5.AddParameter(this);
        hotAdd5.AddParameter(btnGroup[5].gameObject);
        hotAdd5.AddParameter(new object[] { StringKey.MAIN_DUNGEON_TIPS, 8f, 8f });
    }

    private void OnFunTrace(ClientEvent e)
    {
        var tabId = e.GetParameter<int>(0);
        var mode = 0;
        // The mode parameter is optional and defaults to 0 when the event carries only the tab id.
        if (e.GetParametersCout() > 1)
        {
            mode = e.GetParameter<int>(1);
        }
        OnBtnClick(null, new object[] { tabId, mode });
    }

    public void OnBtnClick(GameObject obj, object[] info)
    {
        int tabIndex = (int)info[0];
        var mode = (int)info[1];

        if (chooseIndex == tabIndex)
            return;

        chooseIndex = tabIndex;

        // Shows the selected view first, then hides all the others in a second pass. A tabIndex
        // outside the list shows nothing and hides every view.
        var viewList = IL_UIManager.Instance.GetMainBottomUiName();
        for (int i = 0; i < viewList.Count; i++)
        {
            if (i == tabIndex)
            {
                IL_UIManager.Instance.ShowView(viewList[i], true, new object[] { mode } );
            }
        }

        for (int i = 0; i < viewList.Count; i++)
        {
            if (i != tabIndex)
            {
                IL_UIManager.Instance.ShowView(viewList[i], false);
            }
        }

        GameUtil.SetTabStatus(btnGroup, tabIndex);
    }


}
