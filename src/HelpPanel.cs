/*
 * Shows a help page whose title and body come from the tuple that StringConst.funHelpMap stores
 * under the integer key passed as args[0].
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class HelpPanel : PanelBase
{
    private Text titleText;
    private Text infoText;
    public override void OnStart()
    {
        titleText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/title/name");
        infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "list/Viewport/Content/Text");


        AddBackButtonClick();
    }

    public override void OnShow()
    {
        titleText.text =  StringConst.funHelpMap[(int)args[0]].Item1;
        infoText.text = StringConst.funHelpMap[(int)args[0]].Item2;
    }
}
