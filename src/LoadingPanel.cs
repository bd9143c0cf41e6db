/*
 * Declares a panel whose start and show hooks are empty, adding no behavior of its own.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using Spine;
using view;
using UnityEngine.SceneManagement;

public class LoadingPanel : PanelBase
{
    public override void OnStart()
    {
    }

    public override void OnShow()
    {

    }

}
