// Stand-in for the TalkingData analytics SDK: every report is only written to the log.
using UnityEngine;

/// <summary>
/// The analytics reports Util makes (see the top of this file).
/// </summary>
public static class TalkingData
{
    public static void OnPageBegin(string page)
    {
        Debug.Log("[TalkingData] page begin " + page);
    }

    public static void OnPageEnd(string page)
    {
        Debug.Log("[TalkingData] page end " + page);
    }

    public static void OnEvent(string eventId, string label)
    {
        Debug.Log("[TalkingData] " + eventId + " " + label);
    }
}
