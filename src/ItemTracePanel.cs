/*
 * A panel with a working back button and nothing else to show.
 */
using UnityEngine;
using UnityEngine.UI;
using view;
using static UnityEngine.UI.Text;

public class ItemTracePanel : PanelBase
{
    public override void OnStart()
    {
        AddBackButtonClick();
    }

    public override void OnShow()
    {
    }
}
