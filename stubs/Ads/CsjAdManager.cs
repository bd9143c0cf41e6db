// Stand-in for the rewarded-ad SDK bridge (CsjAdManager). No ad is shown: a load reports "loaded" and a show
// reports "opened", "finished" and "closed", each on a later frame, through HotFacade.OnExternalMessage in the
// form the SDK's callbacks take.
using LitJson;
using UnityEngine;

/// <summary>
/// The rewarded-ad bridge the hot code calls (see the top of this file).
/// </summary>
public class CsjAdManager
{
    public static CsjAdManager instance = new CsjAdManager();

    private bool loaded;

    public void LoadRewardAd(int slotId)
    {
        Debug.Log("[Ads] load rewarded ad, slot " + slotId);
        Later(() =>
        {
            loaded = true;
            CallBack("0");
        });
    }

    public bool getRewardedAddIsLoaded()
    {
        return loaded;
    }

    /// <summary>
    /// Uses up the loaded ad; the next show needs a new load.
    /// </summary>
    public void ShowRewardAd()
    {
        Debug.Log("[Ads] show rewarded ad");
        loaded = false;
        Later(() =>
        {
            CallBack("2");
            Later(() =>
            {
                CallBack("5");
                Later(() => CallBack("4"));
            });
        });
    }

    private static void Later(System.Action action)
    {
        SingletonMono<ActionBridge>.Instance.AddAction(action);
    }

    /// <summary>
    /// Codes: 0 loaded, 1 load failed, 2 opened, 3 show failed, 4 closed, 5 finished, 6 skipped.
    /// </summary>
    private static void CallBack(string code)
    {
        JsonData message = new JsonData();
        message["method_name"] = "AdsCallBack";
        message["method_params"] = "{\"code\":\"" + code + "\"}";
        HotFacade.OnExternalMessage(message.ToJson());
    }
}
