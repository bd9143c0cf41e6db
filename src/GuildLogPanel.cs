/*
 * Panel setup that, on start, finds a list's content container and its item template, then calls
 * the back-button setup.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class GuildLogPanel : view.PanelBase
{
    private GameObject content;
    private GameObject prefab;
    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        // The template is searched under content, so content must be found first.
        prefab = CommonGameObject.GetChild(content, "item");
        AddBackButtonClick();
    }
    public override void OnShow()
    {
    }
}
