using UnityEngine;

/// <summary>
/// Platform queries and the analytics calls of the hot code.
/// </summary>
public class Util
{
    /// <summary>
    /// 0 on the editor and desktop players, 1 on Android, 2 on iOS.
    /// </summary>
    public static int GetPlatState()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return 1;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return 2;
        }
        return 0;
    }

    public static void onTalkingDataPageBegin(string page)
    {
        TalkingData.OnPageBegin(page);
    }

    public static void onTalkingDataPageEnd(string page)
    {
        TalkingData.OnPageEnd(page);
    }

    public static void onTalkingDataLogin(string account)
    {
        TalkingData.OnEvent("login", account);
    }

    public static void onTalkingDataLevelPass(string level)
    {
        TalkingData.OnEvent("level_pass", level);
    }

    public static void onTalkingDataGuideInfo(string guide)
    {
        TalkingData.OnEvent("guide", guide);
    }
}
