/*
 * Displays a notice text fetched over HTTP in a scrolling text area, which the confirm button
 * closes. The download starts only once, in OnStart, while OnShow clears the text each time the
 * panel is shown.
 */
using Google.Protobuf.Collections;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class NoticePanel : PanelBase
{
    Text infoText = null;
    Button btnOk = null;

	public override void OnStart ()
	{
        infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/list/Viewport/Content/Text");

        btnOk = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnSure");
        this.AddButtonClick(btnOk, OnOKClick);

        // A state of 0 selects the test notice file; any other value selects the regular one.
        if(Util.GetPlatState() == 0)
            HttpUtil.Instance.sendGet("http://notice.example/update_wuxia/notice_test.txt", OnGetRemoteNotice);
        else
            HttpUtil.Instance.sendGet("http://notice.example/update_wuxia/notice.txt", OnGetRemoteNotice);
    }

    private void OnOKClick(GameObject go)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUINotice, false);
    }

	public override void OnShow()
	{
        infoText.text = "";
    }

    public void OnGetRemoteNotice(string result)
    {
        infoText.text = result;
    }
}
