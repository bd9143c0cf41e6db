/*
 * Receives JSON messages from native Android or iOS code and drives a rewarded-ad flow. OnShowAds
 * stores the reward id, shows a loading view, and either requests the reward directly (platform
 * state 0), shows an already loaded ad, or starts a load and marks that it is waiting. Native
 * replies arrive through ProcessClientInfo, which dispatches by method_name; OnAdsCallBack hides
 * the loading view and acts on status codes, using shared static flags so the reward is requested
 * only when code 5 or 6 came before code 4.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// 主要是处理android和ios的回调
/// </summary>
public class ExtraInterfaceManager
{
    /// <summary>
    /// Set when OnShowAds must load an ad first; code 0 shows the ad only if this is set, then
    /// clears it.
    /// </summary>
    private static bool isWaitAdsCreate = false;
    /// <summary>
    /// Set by codes 5 and 6 and consumed by code 4, which requests the reward only when it is set
    /// and then resets it.
    /// </summary>
    private static bool isAdsPlayEnd = false;

    //广告ID
    private static int androidSlotId = 0;
    private static int iosSlotId = 0;
    public static void ProcessClientInfo(string info)
    {
        CommonDebugLog.Log("ProcessClientInfo 信息：" + info);
        JsonData method_param;
        JsonData jsonData = JsonMapper.ToObject(info);
        // The method_params value is turned back into text and parsed again as its own JSON.
        method_param = JsonMapper.ToObject(jsonData["method_params"].ToString());
        if (jsonData["method_name"].Equals("AdsCallBack"))
        {
            OnAdsCallBack(method_param);
        }
        else if (jsonData["method_name"].Equals("OnIAPPayFinish"))
        {
            string reciept = method_param["reciept"].ToString();
            CommonDebugLog.Log("ios内购信息：" + reciept);
        }
    }

    public static void OnAdsCallBack(JsonData info)
    {
        // Every callback, whatever its code, hides the loading view shown by OnShowAds.
        Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, false);
        string code = info["code"].ToString();
        if (code.Equals("0"))
        {
            if (isWaitAdsCreate)
            {
                CsjAdManager.instance.ShowRewardAd();
            }
            isWaitAdsCreate = false;
        }
        else if (code.Equals("1"))
        {
            GameUtil.ShowUIMessage("广告加载失败，请重试");
        }
        else if (code.Equals("2"))
        {
            CommonDebugLog.Log("广告打开");
        }
        else if (code.Equals("3"))
        {
            GameUtil.ShowUIMessage("广告显示失败，请重试");
        }
        else if (code.Equals("4"))
        {
            if (isAdsPlayEnd)
            {
                CommonDebugLog.Log("请求奖励");
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.AdShopBuy, PBUtil.Int(rewardId));
            }
            else
            {
                GameUtil.ShowUIMessage("广告未正常播放完成，请重试");
            }
            isAdsPlayEnd = false;
        }
        else if (code.Equals("5"))
        {
            isAdsPlayEnd = true;
            CommonDebugLog.Log("广告播放完成");
        }
        else if (code.Equals("6"))
        {
            isAdsPlayEnd = true;
            CommonDebugLog.Log("跳过广告");
        }
    }

    private static int rewardId = 0;
    public static void OnShowAds(int id)
    {
        rewardId = id;
        //加载广告弹出loading
        Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, true);
        //模拟加载完成
        if (Util.GetPlatState() == 0)
        {
            CommonDebugLog.Log("windows直接请求奖励");
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.AdShopBuy, PBUtil.Int(rewardId));
            Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, false);
            return;
        }
        if (CsjAdManager.instance.getRewardedAddIsLoaded())
        {
            CsjAdManager.instance.ShowRewardAd();
            return;
        }
        isWaitAdsCreate = true;
        if (Util.GetPlatState() == 1)
        {
            CsjAdManager.instance.LoadRewardAd(androidSlotId);
        }
        else
        {
            CsjAdManager.instance.LoadRewardAd(iosSlotId);
        }
    }
}
