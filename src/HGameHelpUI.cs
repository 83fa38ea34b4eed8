/*
 * Shows the help window with three tabs: guide videos, a world (level) rule table and an item
 * table. init registers the tab toggles, binds each scroll view to its item filler and links each
 * table scroll view to a slider. Switching tabs rebuilds guideList from the player's level, or
 * refills the shared sortList from help config rows sorted by sortOrder. Clicking a guide marks it
 * as seen and plays its video through a lazily made VideoPlayTool, which is stopped on exit and
 * released on dispose.
 */
using TriPeaks.Helper;
using UnityEngine.Networking;
using UnityEngine.UI;
using ShineEngine;
using UnityEngine;
using UnityEngine.Events;
using TriPeaks.Defines;
using Tripeaks.Utils;

public class HGameHelpUI : HGameUIBase
{
    //表格排序后的数据列表
    private SList<GGameHelpConfig> sortList;

    //动画展示
    private SList<GGameSpineGuideConfig> guideList;

    //video播放工具
    private VideoPlayTool _videoPlayTool;

    //ui组件
    private UIModel_gameHelpUI _model;

    /// <summary>
    /// hme is kept from construction, though the methods below read HGameC.player directly.
    /// </summary>
    public HPlayer hme = HGameC.player;

    public HGameHelpUI()
    {
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_gameHelpUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        //注册语言刷新监听
        registPlayerEventListener(PlayerRefreshEvent.LevelLzString, onRefreshLanguage);

        //点击关闭按钮
        _model.Button_close.click = this.hide;

        //切换toggle分页
        var group = _model.label_left.transform.GetComponent<ToggleGroup>();
        // The group is looked up on the left label object; without it the toggles are not
        // registered as a group.
        if (group)
        {
            group.RegisterToggle(_model.label_left_toggle0.toggle);
            group.RegisterToggle(_model.label_left_toggle1.toggle);
            group.RegisterToggle(_model.label_left_toggle2.toggle);
        }

        //左边按钮
        _model.label_left_toggle0.toggle.onValueChanged.AddListener(
            (bool isOn) =>
            {
                OnToggleEvent(0, isOn);
            }
        );
        _model.label_left_toggle1.toggle.onValueChanged.AddListener(
            (bool isOn) =>
            {
                OnToggleEvent(1, isOn);
            }
        );
        _model.label_left_toggle2.toggle.onValueChanged.AddListener(
            (bool isOn) =>
            {
                OnToggleEvent(2, isOn);
            }
        );

        //世界滚动条
        _model.level_sScrollView.setDataAction(UpdateItem0);
        _model.level_sScrollView.setGridTouchUpAction(OnClickItem0);
        #region 滚动条显示
        // _mark1 and _mark2 are shared by both table scroll views and sliders; each handler
        // returns early while the other side is updating, so moving one does not echo back through
        // the other.
        var _mark1 = false;
        var _mark2 = false;
        _model.level_sScrollView.scrollView.setScrollPosChangeAction(pos =>
        {
            if (_mark1) return;
            _mark2 = true;
            if (!_model.level_Slider.gameObject.activeSelf)
            {
                _model.level_Slider.gameObject.SetActive(true);
            }
            // The slider shows scroll progress as a fraction: pos -300 with a scroll distance of
            // 600 gives 0.5.
            _model.level_Slider.value =
                -pos / (_model.level_sScrollView.scrollView.getScrollDistance());
            _mark2 = false;
        });

        //拖拽滑块控制滑动窗
        _model.level_Slider.onValueChanged.AddListener(value =>
        {
            if (_mark2) return;
            _mark1 = true;
            // This reverses the mapping: slider 0.5 with distance 600 gives y = -300.
            var y = -_model.level_sScrollView.scrollView.getScrollDistance() *
                         _model.level_Slider.value;
            _model.level_sScrollView.scrollView.setScrollPosion(y);

            _mark1 = false;
        });
        #endregion

        
        //物品滚动条
        _model.prop_sScrollView.setDataAction(UpdateItem1);
        _model.prop_sScrollView.setGridTouchUpAction(OnClickItem1);
        #region 滚动条显示
        _model.prop_sScrollView.scrollView.setScrollPosChangeAction(pos =>
        {
            if (_mark1) return;
            _mark2 = true;
            if (!_model.prop_Slider.gameObject.activeSelf)
            {
                _model.prop_Slider.gameObject.SetActive(true);
            }
            _model.prop_Slider.value =
                -pos / (_model.prop_sScrollView.scrollView.getScrollDistance());
            _mark2 = false;
        });

        _model.prop_Slider.onValueChanged.AddListener(value =>
        {
            if (_mark2) return;
            _mark1 = true;
            var y = -_model.prop_sScrollView.scrollView.getScrollDistance() *
                         _model.prop_Slider.value;
            _model.prop_sScrollView.scrollView.setScrollPosion(y);
            _mark1 = false;
        });
        #endregion

        //动画滚动条
        _model.guide_sScrollView.setDataAction(guideAction);
        // Guide grids share a single click handler that finds its data row through the grid index.
        _model.guide_sScrollView.gridForEach((grid) =>
        {
            grid.background.gridClick = onGuideClick;
        });

        // Setting off first calls OnToggleEvent(0, false), which only stops a video; setting on
        // then builds the guide tab during init.
        _model.label_left_toggle0.isOn = false; //必须先设置为off 使得触发脚本的onValueChanged
        _model.label_left_toggle0.isOn = true; //等待执行OnToggleEvent
    }
    
    private void onRefreshLanguage()
    {
        _model.Text_Title.setString(GTextEnum.Help_title);
        _model.guide_Text_empty.setString(GTextEnum.Help_guide_empty);
        _model.label_left_toggle0.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Help_game_guide;
        _model.label_left_toggle0.transform.Find("white/Text").GetComponent<Text>().text = GTextEnum.Help_game_guide;
        _model.label_left_toggle1.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Help_game_page;
        _model.label_left_toggle1.transform.Find("white/Text").GetComponent<Text>().text = GTextEnum.Help_game_page;
        _model.label_left_toggle2.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Help_item_tab;
        _model.label_left_toggle2.transform.Find("white/Text").GetComponent<Text>().text = GTextEnum.Help_item_tab;

        // Only visible panels are refilled so their items redraw with the new language; the two
        // tables share sortList.
        if (_model.guide.gameObject.activeSelf && guideList != null)
        {
            _model.guide_sScrollView.setDataList(guideList);
        }

        if (_model.level.gameObject.activeSelf && sortList != null)
        {
            _model.level_sScrollView.setDataList(sortList);
        }

        if (_model.prop.gameObject.activeSelf && sortList != null)
        {
            _model.prop_sScrollView.setDataList(sortList);
        }
    }
    

    /// <summary>
    /// 不同分页
    /// </summary>
    /// <param name="tabIndex"></param>
    /// <param name="isOn"></param>
    private void OnToggleEvent(int tabIndex, bool isOn)
    {
        // Off events matter only for the guide tab, where leaving it stops any playing video.
        if (!isOn)
        {
            if (tabIndex == 0 ) _videoPlayTool?.SkipVideo();
            return;
        }

        VibrationControl.play(VibrationType.Tap);

        switch (tabIndex)
        {
            case 0: //动画
                _model.guide.setActive(true);
                _model.prop.setActive(false);
                _model.level.setActive(false);

                GGameSpineGuideConfig[] guideDic = GGameSpineGuideConfig.getGDic();
                guideList = new SList<GGameSpineGuideConfig>(guideDic.Length);
                // Guides unlock by level: with maxLevel 10, rows at level 5 are listed, while
                // level 0 and level 12 are left out.
                var maxLevel = HGameC.player.hrole.getNormalLeveLevel();
                for (int i = 0; i < guideDic.Length; i++)
                {
                    if (guideDic[i] != null && guideDic[i].level > 0 && guideDic[i].level <= maxLevel)
                    {
                        guideList.add(guideDic[i]);
                    }
                }

                _model.guide_sScrollView.setDataList(guideList);
                // With no unlocked guides the list is hidden and the empty text shown instead.
                _model.guide_sScrollView.setActive(guideList.Count > 0);
                _model.guide_Text_empty.setActive(guideList.Count == 0);
                
                _model.videoComponent.setActive(false);
                break;
            case 1: //世界
            case 2: //物品
                ShowTable(tabIndex);
                break;
        }
    }

    /// <summary>
    /// 展示不同表格
    /// </summary>
    /// <param name="tabIndex"></param>
    private void ShowTable(int tabIndex)
    {
        // sortList is reused for both tables, so showing one table replaces the rows of the other.
        _model.guide.setActive(false);
        //排序
        if (sortList == null)
            sortList = new SList<GGameHelpConfig>();
        else
            sortList.clear();

        //获取配置数据
        for (int i = 0; i <= 50; i++)
        {
            // Ids 0 to 50 are tried, 51 lookups, and missing rows are skipped.
            var config = GGameHelpConfig.getG(tabIndex, i);

            if (config != null)
                sortList.add(config);
        }

        //按策划设定的排序方式排序
        sortList.sort((first, second) =>
        {
            // Rows are sorted by ascending sortOrder; equal values compare as 0.
            if(first.sortOrder > second.sortOrder) return 1;

            if (first.sortOrder < second.sortOrder) return -1;
            
            return 0;
        });

        //展示
        if (tabIndex == 1)
        {
            _model.prop.setActive(false);
            _model.level.setActive(true);
            // Grids are reset before the new list is bound, as the same views are refilled on each
            // tab switch.
            _model.level_sScrollView.resetGridDatas();
            _model.level_sScrollView.setDataList(sortList);
        }
        else
        {
            _model.level.setActive(false);
            _model.prop.setActive(true);
            _model.prop_sScrollView.resetGridDatas();
            _model.prop_sScrollView.setDataList(sortList);
        }
    }

    protected override void dispose()
    {
        base.dispose();
        // Nulling the tool lets onGuideClick build a new one if the UI is used again.
        _videoPlayTool?.Dispose();
        _videoPlayTool = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Grids are refreshed on every enter before the language refresh rebinds visible lists.
        _model.guide_sScrollView.refreshGridDatas();
        
        //语言刷新
        onRefreshLanguage();
    }

    protected override void onExit()
    {
        base.onExit();
        _videoPlayTool?.SkipVideo();
    }

    protected override void onResize()
    {
        base.onResize();
    }

    /// <summary>
    /// 世界
    /// </summary>
    /// <param name="index"></param>
    void UpdateItem0(int index,int dataIndex)
    {
        var config = sortList[dataIndex];
        if(config == null) return;
        var element = _model.level_sScrollView.getGrid(index);
        if(element == null) return;

        // The callback is set before load so that, once the image is loaded, it is sized to its
        // native size, and the config scale set below then multiplies that size.
        element.Image_icon.setOverFunc(() =>
        {
            element.Image_icon.image.SetNativeSize(); //设置本身图片大小
        });

        element.Text_name.setString(config.name); // 名称
        element.Text_des.setString(config.des); // 规则
        element.Image_icon.load(config.iconPath); //根据资源路径加载图片
        element.Image_icon.transform.localScale = Vector3.one * config.scale; //如果策划要求变大
    }

    private void OnClickItem0(int gridIndex)
    {
        int dataIndex = _model.level_sScrollView.getGridDataIndex(gridIndex);
        var config = sortList[dataIndex];
    }

    /// <summary>
    /// 物品
    /// </summary>
    /// <param name="index"></param>
    void UpdateItem1(int index,int dataIndex)
    {
        var config = sortList[dataIndex];
        if(config == null) return;
        var element = _model.prop_sScrollView.getGrid(index);
        if(element == null) return;

        element.Image_icon.setOverFunc(() =>
            {
                element.Image_icon.image.SetNativeSize(); //设置本身图片大小
        });

        element.Text_name.setString(config.name); // 名称
        element.Text_des.setString(config.des); // 规则
        element.Image_icon.load(config.iconPath); //根据资源路径加载图片
        element.Image_icon.transform.localScale = Vector3.one * config.scale; //如果策划要求变大
    }

    private void OnClickItem1(int gridIndex)
    {
        int dataIndex = _model.prop_sScrollView.getGridDataIndex(gridIndex);
        var config = sortList[dataIndex];
    }

    /// <summary>
    /// 动画更新
    /// </summary>
    /// <param name="gridIndex"></param>
    /// <param name="dataIndex"></param>
    private void guideAction(int gridIndex,int dataIndex)
    {
        var guideConfig = guideList[dataIndex];
        var element =_model.guide_sScrollView.getGrid(gridIndex);
        
        element.Image_preview.load(guideConfig.videoBack);
        element.Text.setString(guideConfig.showName);

        element.Image_new.setActive(false);
        // The play icon is shown fully filled; RefreshVideoProgress lowers the fill while a video
        // loads.
        element.Image_play.image.fillAmount = 1;
    }

    /// <summary>
    /// 点击动画
    /// </summary>
    /// <param name="gridIndex"></param>
    private void onGuideClick(int gridIndex)
    {
        var dataIndex = _model.guide_sScrollView.getGridDataIndex(gridIndex);
        var guideConfig = guideList[dataIndex];
        // The seen mark is stored under 67000 plus the guide id, with the id as its value, and the
        // red point is refreshed only on the first click. This happens before the in-game check,
        // so a blocked click still marks the guide as seen.
        if (HGameC.player.system.getKeepInt(67000 + guideConfig.id) == 0)
        {
            HGameC.player.system.saveKeepInt(67000 + guideConfig.id, guideConfig.id);
            GameC.redPoint.refreshOne(RedPointType.NewVideo);
        }
        
        if (HGameC.scene.isSceneID(SceneType.GameInner))
        {
            HGameUI.getTips().showText(GTextEnum.Help_guide_tip);
            return;
        }
        
        // One tool is made on first play and reused for every later guide.
        if (_videoPlayTool == null)
        {
            _videoPlayTool = new VideoPlayTool(_model.videoComponent);
        }

        // A new video is refused while the tool is still downloading.
        if (_videoPlayTool.IsDownloading)
        {
            HGameUI.getTips().showText(GTextEnum.DelayHotfix_tips);
            return;
        }

        _videoPlayTool.PlayVideo(guideConfig.videoPath,true);
    }
    
    //进度条追踪视频加载
    private void RefreshVideoProgress(float progress, int gridIndex)
    {
        var element = _model.guide_sScrollView.getGrid(gridIndex);
        if (element != null)
        {
            // Small values are ignored: 0.005 leaves the fill as it was, while 0.4 sets it to 0.4.
            if (progress > 0.01f) // 进度小于0.01的不显示
            {
                element.Image_play.image.fillAmount = progress;
            }
        }
    }
}
