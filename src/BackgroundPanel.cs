/*
 * A panel with no behavior of its own: both lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class BackgroundPanel : PanelBase
{
    public override void OnStart()
	{
	}

	public override void OnShow()
    {
    }
}
