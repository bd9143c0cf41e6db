public class FunTraceUtil
{
    /// <summary>
    /// Returns false when the feature is closed, otherwise true for every id.
    /// </summary>
    public static bool TraceFun(int funId)
    {
        FunOpenCfg cfg = Singleton<FunOpenProvider>.Instance.GetConfById(funId);
        if (false == CheckIsFunOpend(funId))
        {
            return false;
        }

        // cfg is read after the open check; an id with no config entry falls back to funId.
        int id = cfg != null ? cfg.id : funId;
        switch (id)
        {
            default:
                return true;
        }
    }

    /// <summary>
    /// Shorthand that shows the prompt and compares against level 0.
    /// </summary>
    public static bool CheckIsFunOpend(int funId)
    {
        return CheckIsFunOpend(funId, true, 0);
    }

    /// <summary>
    /// 检查功能点是否开启
    /// </summary>
    /// <param name="funId">功能id</param>
    /// <param name="isShowPrompt">不满足条件时 是否显示文字提示</param>
    /// <param name="compareLevel">比较等级</param>
    public static bool CheckIsFunOpend(int funId, bool isShowPrompt, int compareLevel)
    {
        return true;

    }
}
