/*
 * Decides whether content tied to a hotfix info id must be downloaded before use and, if so,
 * prompts the player. DelayHotfixPrompt returns true when the caller may go on and false when a
 * prompt or progress tip was shown instead. showPromptText reports download progress for the id
 * being fetched, or a generic tip otherwise.
 */
using ShineEngine;
static public class DelayHotfixTool
{
    /// <summary>
    /// 小于等于0的bundleHotfixInfoID则不进行热更
    /// return false,如果需要提示，否则返回true
    /// </summary>
    public static bool DelayHotfixPrompt(int bundleHotfixInfoID)
    {
        // 没有开启热更功能
        if(!ShineSetting.useDelayHotfix)
            return true;
        if (bundleHotfixInfoID <= 0)
            return true;
        // 已经存在
        if (GameC.resourceInfo.checkContains(bundleHotfixInfoID))
        {
            showPromptText(bundleHotfixInfoID);
            return false;
        }
        // A missing config counts as nothing to download.
        var config = BundleHotfixInfoConfig.get(bundleHotfixInfoID);
        if (config == null)
            return true;
        var preLoadData = ResourceInfoControl.preDownLoad(config.bundleNames);
        if (preLoadData.needLoadSize > 0)
        {
            // The size is divided by 1024 twice and shown with three decimals, e.g. 1572864
            // becomes 1.500.
            float needMbSize = preLoadData.needLoadSize / 1024f / 1024f;
            string needSizeStr = needMbSize.ToString("0.000" );
            string content = string.Format(GTextEnum.DelayHotfix_prompt, needSizeStr);
            // Confirming starts the download and shows the progress tip; cancelling only hides the
            // alert. In both cases this call has already returned false.
            HGameUI.alert2.showAlert3("", content, GTextEnum.Ok, GTextEnum.Cancel, () =>
            {
                GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID);
                showPromptText(bundleHotfixInfoID);
            },()=>{HGameUI.alert2.hide();});
            return false;
        }
        return true;
    }

    public static void showPromptText(int bundleHotfixInfoID)
    {
        string txt=null;
        if (GameC.resourceInfo.getPreLoadId() == bundleHotfixInfoID)
        {
            var preLoadData = GameC.resourceInfo.getPreLoadData();
            if (preLoadData != null)
            {
                // Whole percent, truncated: 300 of 1200 gives 25.
                var p = (int)(preLoadData.currentLoadSize * 1f / preLoadData.needLoadSize * 100);
                txt = string.Format(GTextEnum.DelayHotfix_progress_tips, p);
            }
        }
        // Falls back to the generic tip when another id is downloading or there is no load data.
        if (string.IsNullOrEmpty(txt))
        {
            txt = GTextEnum.DelayHotfix_tips;
        }

        HGameUI.getTips().showText(txt, default, 1200);
    }
}
