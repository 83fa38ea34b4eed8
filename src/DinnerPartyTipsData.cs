/*
 * Bubble for a dinner-party building. It shows a task icon and, for banquet tasks, a red marker
 * when the player has enough stars. Its button opens the matching banquet or merge view.
 */
using ShineEngine;
using UnityEngine;

public class DinnerPartyTipsData : SceneTipsData
{
    private BaseConfig _taskConfig;
    private int _buildId;
    private UIButton _button;
    private UIImageLoader _loader;
    private UIImage _red;
    private const string DefaultTaskIcon = "uiTexture/banquet/banquet_ui_icon_02.png";

    protected override void Init()
    {
        base.Init();
        _button = SceneTipsData.LoadUiObject<UIButton>(transform, "Button");
        _loader = SceneTipsData.LoadUiObject<UIImageLoader>(_button, "Image");
        _red = SceneTipsData.LoadUiObject<UIImage>(_button, "Image_red");
        _button.click = OnClickItem;
    }

    public void SetInfo(BaseConfig config, int id)
    {
        _taskConfig = config;
        _buildId = id;

        // The default icon is kept for any config that is neither kind, or whose icon is empty.
        string icon = DefaultTaskIcon;
        var taskConfig = _taskConfig as GDinnerPartyTaskConfig;
        if (taskConfig != null)
        {
            if (!string.IsNullOrEmpty(taskConfig.icon))
            {
                icon = taskConfig.icon;
            }
            // The red marker shows when the player holds costStar[0] stars, so costStar must have
            // at least one entry.
            _red.setActive(HGameC.player.role.hasCurrency(CurrencyType.Star, taskConfig.costStar[0]));
        }
        else
        {
            // Merge tasks and any other config types never show the red marker.
            _red.setActive(false);
            GDinnerPartyMergeTaskConfig mergeFoodConfig = _taskConfig as GDinnerPartyMergeTaskConfig;
            if (mergeFoodConfig != null)
            {
                if (!string.IsNullOrEmpty(mergeFoodConfig.icon))
                {
                    icon = mergeFoodConfig.icon;
                }
            }
        }
        _loader.load(icon);
    }

    public void RefreshPos(Vector3 offset)
    {
        worldOffsetPosition = offset + Vector3.up * 0.5f;
    }

    void OnClickItem()
    {
        var taskConfig = _taskConfig as GDinnerPartyTaskConfig;
        if (taskConfig != null)
        {
            HGameUI.banquet.ShowTask(taskConfig);
            return;
        }

        // Any other config type does nothing when pressed.
        if (_taskConfig is GDinnerPartyMergeTaskConfig)
        {
            HGameUI.dinnerPartyMerge.OpenMargeView();
        }
    }
}
