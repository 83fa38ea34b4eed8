/*
 * Runs the reward screen shown after an escape round, driven by three show arguments: a state, an
 * EscapeGotRewardData and a function id. In state 1 with collected rewards, a box layer appears
 * first. The first tap plays the "Receive" Spine animation, merges the box rewards into one item
 * list, shows it in the awesomeItem popup, and switches to the finish layer when that popup hides.
 * The finish layer slides in the gold view, counts up the reward and pulses both reward panels,
 * then sets isClose. A later tap flies coins into the gold view, stores the gold totals on the
 * player's escape data and hides.
 */
using DG.Tweening;
using Spine.Unity;
using hotfix;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class HEscapeRewardUI : HGameUIBase
{	
	public HPlayer hme = HGameC.player;
	
	private UIModel_escapeRewardUI _model;
    private int _functionId = 795;
    /// <summary>
    /// Function id taken from show argument 2 and used to look up GEscapeMainConfig for the final
    /// icon.
    /// </summary>
    private int _fucntionId;

    /// 是否宝箱
    private bool isBoxState;
    /// 宝箱领完奖励
    private bool isShowBosFinish;
    /// <summary>
    /// Reward ids of the progress nodes that carry a positive reward id, filled by InitBox and
    /// expanded by GetAllRewardItem.
    /// </summary>
    private SList<int> rewardList;
    /// <summary>
    /// Final reward count. It is counted up in itemCount, added onto the gold view when the coins
    /// land, and saved as finalGoldNum.
    /// </summary>
    private int rewardNum;
    
    private EscapeGotRewardData _gotRewardData;
    private EscapeGoldView _goldView;
    /// <summary>
    /// Set only when the right reward pulse finishes. Until then, OnNext ignores taps on the finish
    /// layer.
    /// </summary>
    private bool isClose;
    private Vector2 goldPos;
    //总金币
    private int goldNum;

    protected override UIModel createModel()
	{
		return _model = new UIModel_escapeRewardUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init() 
	{
		base.init();
        _model.nextBtn.click = OnNext;
        _goldView = new EscapeGoldView(_model.escapeGoldView, true);
        // The laid-out position is captured once, before any entry moves it, so ShowGoldView can
        // park the view and PlayGoldView can slide it back.
        goldPos = _model.escapeGoldView.transform.anchoredPosition;
    }

	protected override void dispose()
	{
		base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        int state = (int)_showArgs[0];
        _gotRewardData = (EscapeGotRewardData)_showArgs[1];
        rewardNum = _gotRewardData.rewardNum;
        _fucntionId = (int)_showArgs[2];
        // Flags and gold are reset per entry because the same UI instance may be shown again.
        isShowBosFinish = false;
        isClose = false;
        goldNum = 0;
        if (state == 1)
        {
            InitBox();
            // If no node carries a reward, the box step is skipped and the finish layer is shown
            // directly.
            if (rewardList.Count > 0)
            {
                _model.box.setActive(true);
                _model.finishReward.setActive(false);
                isBoxState = true;
            }
            else
            {
                InitFinish();
            }
        }
        else
        {
            isBoxState = false;
        }

        _model.Text_tap.setString(GTextEnum.Click_to_continue);
    }

    /// <summary>
    /// 初始化结算文字层
    /// </summary>
    private void InitFinish()
    {
        _model.box.setActive(false);
        _model.finishReward.setActive(true);
        _model.title.setActive(false);
        _model.finishTitle.setActive(true);
        _model.leftReward.transform.localScale = Vector3.zero;
        _model.rightReward.transform.localScale = Vector3.zero;
        _model.leftTextEffect.setActive(false);
        
        // A null config leaves the icon as it was.
        GEscapeMainConfig mainConfig = GEscapeMainConfig.getG(_fucntionId);
        if (mainConfig != null)
        {
            _model.itemIcon.load(mainConfig.finalIcon);
        }
        _model.itemCount.setString($"x{0}");
        
        _model.leftRewardText.setString(GTextEnum.Pubg_yourreward);
        int count = HGameUI.escape.GetPlayerCount();
        _model.rightText.setString(string.Format(GTextEnum.Pubg_share, count));
        
        HGameC.playerUtil.SetHeadImg(_model.head.imageLoader, new Vector2(110,110));
        
        ShowGoldView();
        
        // After 1000 time units the finish layer plays as a chain. The gold slides in and the left
        // panel pulses, then the count tweens from 0 to rewardNum over 0.5s. For rewardNum 30, the
        // text steps through whole numbers up to x30 and then the effect is shown. The right panel
        // pulses after the left one, and its end enables isClose.
        setTimeOut(() =>
        {
            PlayGoldView();
            ScaleAnim(_model.leftReward.transform, () =>
            {
                DOTween.To(() => 0, x =>
                {
                    _model.itemCount.setString($"x{x}");
                }, rewardNum, 0.5f).onComplete = () =>
                {
                    _model.leftTextEffect.setActive(true);
                };

                ScaleAnim(_model.rightReward.transform, () =>
                {
                    isClose = true;
                });
            });
        }, 1000);
    }

    /// <summary>
    /// 获得进度对象
    /// </summary>
    private void InitBox()
    {
        //进度次数
        int[] schedule = HGameUI.escape.EscapeWinData();
        rewardList = new SList<int>();

        _model.title.setActive(true);
        _model.finishTitle.setActive(false);
        int boxNum = 0;
        // boxNum sums the schedule counts only at indices whose reward id is positive. For
        // example, schedule {2,0,3} with rewards at indices 0 and 2 gives x5 and two ids.
        for (int i = 0; i < schedule.Length; i++)
        {
            //索引所在节点的奖励
            int rewardId = HGameUI.escape.GetIndexRewardId(i, _gotRewardData.joinStage);
            if (rewardId > 0)
            {
                boxNum += schedule[i];
                rewardList.add(rewardId);
            }
        }
        
        _model.boxNum.setString($"x{boxNum}");
    }

    /// <summary>
    /// Load一次
    /// </summary>
    private void LoadSpine(string path, string animName, bool loop = false)
    {
        // After the asset loads, the skeleton data is swapped in and reinitialized, and animName
        // starts on track 0.
        LoadControl.loadOne(path, () =>
        {
            _model.boxSpine.skeleton.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
            _model.boxSpine.skeleton.Initialize(true);
            
            _model.boxSpine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (entry) =>
            {

            };
        });
    }

    /// <summary>
    /// 播放整个骨骼动画
    /// </summary>
    /// <param name="animName"></param>
    /// <param name="loop"></param>
    private void PlayAllBox(string animName, bool loop = false)
    {
        //整个骨骼动画播放
        _model.boxSpine.skeleton.AnimationState.SetAnimation(0, animName, loop);
    }
    
    private void ShowGoldView()
    {
        // The gold view is parked at x -200 and slides back to the position stored in init.
        // goldNum is reset on entry and set by GetAllRewardItem.
        _model.escapeGoldView.transform.anchoredPosition = new Vector2(-200, goldPos.y);
        _goldView.Refresh(goldNum, false);
    }

    private void PlayGoldView()
    {
        // Only x is tweened, back to goldPos.x over 0.5s, while y keeps the value set by
        // ShowGoldView.
        _model.escapeGoldView.transform.DOAnchorPosX(goldPos.x, 0.5f).onComplete = () =>
        {
            
        };
    }
    
    private void OnNext()
    {
        if (isBoxState)
        {
            // This flag blocks repeated taps during the 1000 delay and while the popup is open.
            if (isShowBosFinish==false)
            {
                isShowBosFinish = true;
                //设置领取
                PlayAllBox("Receive", false);
                setTimeOut(() =>
                {
                    SList<ItemData> list = GetAllRewardItem();
                    _model.box.setActive(false);
                    _model.title.setActive(false);
                    // The popup receives the merged item list plus an int array holding 320 and
                    // the box gold total computed just above.
                    HGameUI.awesomeItem.show(new object[] { list, new int[] { 320, goldNum } });
                    HGameUI.awesomeItem.setHideOverCall(()=> {
                        isBoxState = false;
                        InitFinish();
                    });
                }, 1000);
            }
        }
        else
        {
            // On the finish layer, taps are ignored until the reward animations have set isClose.
            if (isClose)
            {
                FlyCoin();
            }
        }
    }
    
    private void FlyCoin()
    {
        // Touch stays disabled for the whole flight and is re-enabled in the sequence's
        // OnComplete.
        GUIControl.setTouchEnabled(false);
        Vector3 startPos = _model.leftReward.transform.position;
        Vector3 endPos = _model.escapeGoldView.icon.transform.position;
        // The curve bends through a point at the target's x and the start's y. Integer
        // Random.Range(-2, 2) then jitters each coin by -2, -1, 0 or 1 on both axes.
        Vector3 midPos = new Vector3(endPos.x, startPos.y);
        int num = 10;
        Vector3 scaleVec3 = new Vector3(0.35F,0.35F,1F);
        
        bool isPlayEscapeGoldAnim = true;
        Sequence _flySequence = DOTween.Sequence();
        // Ten clones launch 0.08s apart and fly for 1s each. The last one launches at 0.8s and
        // lands at 1.8s, inside the 2.6s sequence.
        for (int i = 0; i < num; i++)
        {
            GameObject obj = GameObject.Instantiate(_model.flyCoin.gameObject);
            obj.SetActive(false);
            obj.transform.SetParent(_model.finishReward.transform);
            obj.transform.position=startPos;
            obj.transform.localScale = scaleVec3;
            obj.SetActive(true);
            Vector3 rMidPos = midPos + new Vector3(Random.Range(-2, 2), Random.Range(-2, 2), 0f);
            Vector3[] movePath = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(startPos, endPos, rMidPos);

            _flySequence.AppendInterval(0.08f);
            _flySequence.AppendCallback(() =>
            {
                obj.transform.DOPath(movePath, 1f, PathType.CatmullRom).SetEase(Ease.InCubic).OnComplete(() =>
                {
                    // The flag is shared by all coin callbacks, so only the first coin to land
                    // refreshes the gold to goldNum + rewardNum.
                    if (isPlayEscapeGoldAnim)
                    {
                        _goldView.Refresh(goldNum + rewardNum, true);
                        isPlayEscapeGoldAnim = false;
                    }
                    VibrationControl.play(VibrationType.Pet);
                    obj.gameObject.SetActive(false);
                    Object.Destroy(obj);
                });
            });
        }
        _flySequence.AppendInterval(1.8f);

        // Runs after the trailing 1.8s interval. It restores touch, stores the box gold and final
        // reward on the player's escape data, then hides.
        _flySequence.OnComplete(() =>
        {
            GUIControl.setTouchEnabled(true);
            hme.escape.boxGoldNum = goldNum;
            hme.escape.finalGoldNum = rewardNum;
            hide();
        });
    }

    /// <summary>
    /// The element grows to 1.1 and returns to 1, 0.2s each way, and the callback fires after about
    /// 0.4s.
    /// </summary>
    private void ScaleAnim(Transform element, System.Action cb = null)
    {
        element.transform.DOScale(1.1f, 0.2f).OnComplete(() =>
        {
            element.transform.DOScale(1f, 0.2f).OnComplete(() =>
            {
                cb?.Invoke();
            });
        });
    }

    private SList<ItemData> GetAllRewardItem()
    {
        // Resetting here keeps a repeated call from adding the same gold twice.
        goldNum = 0;
        SList<ItemData> list = new SList<ItemData>();
        //适配重复几率的新方法
        IntObjectMap<ItemData> allRewards = new IntObjectMap<ItemData>();
        for (int i = 0; i < rewardList.Count; i++)
        {
            RewardConfig.get(rewardList[i]).getShowItems().forEach((data) =>
            {
                // An item counts toward goldNum when the first action of its first use action list
                // is AddCurrency.
                if (ItemConfig.get(data.id).useActions[0][0] == ItemActionType.AddCurrency)
                {
                    goldNum += data.num;
                }

                if (allRewards.contains(data.id))
                {
                    allRewards.get(data.id).num += data.num;
                }
                else
                {
                    allRewards.put(data.id, (ItemData)data.clone());
                }
            });
        }
        list.addAll(allRewards.getValueList());
        return list;
    }
    
    
	
	protected override void onExit()
	{
		base.onExit();
	}
}
