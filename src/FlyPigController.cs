/*
 * Decides when the clover pig shop appears and drives the pig's on-screen flight. addTriggerRate
 * raises a stored probability kept per entry rate after a level, and isTriggerPigShop rolls
 * against it; both are gated by activity eligibility, a global trigger cap and canPurchase.
 * creatPig loads a pig asynchronously and registers it in pigMap. flyPig or StarGuaranteeFlyPig
 * then attach a DOTween sequence to that entry, which pausePig, playPig and disposePig later act
 * on. setPigAnimation picks the Spine animation and, for the shop type, starts a per-tick listener
 * whose id stays in _boneId until clearBoneTag or disposePig removes it.
 */
using DG.Tweening;
using LuaInterface;
using ShineEngine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using TriPeaks.Global;
using TriPeaks.HotFix;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;



// 小猪控制
public class FlyPigController: Singleton<FlyPigController>
{
	// 资源

	private const string pigPah = "prefabs/ui/pigReward.prefab";

	/// <summary>
	/// Selects which animation and overlay children setPigAnimation shows; NormalGold and
	/// HighVideoGold use the same "fly" animation.
	/// </summary>
	public enum FlyPigType
    {
		NormalGold =0,			//普通熔炼金
		HighVideoGold =1,       //看过视频幸运者的熔炼金
		RainbowVideo =2,        //熔炼金+1小局彩虹次数
		NotHighVideoWild =3,    //未认证玩家看过视频的万能四叶草
		ShopClover =4,			//直接弹出万能四叶草对话框
		StarGuarantee = 5,		//五星橙色保底
	}

	/// <summary>
	/// Tween state for one pig, stored in pigMap; isPigMoving records whether pausePig interrupted
	/// a running sequence, and playPig resumes only when it is true.
	/// </summary>
	public class PigData
    {
		public Sequence pigSequence;
		public bool isPigMoving;

		public PigData(Sequence pigSequence, bool isPigMoving)
        {
			this.pigSequence = pigSequence;
			this.isPigMoving = isPigMoving;
		}
    }
	
	/// <summary>
	/// Each pig created by creatPig is a key here; its value stays null until flyPig or
	/// StarGuaranteeFlyPig stores a PigData, and disposePig removes the key.
	/// </summary>
	private Dictionary<GameObject, PigData> pigMap = new Dictionary<GameObject, PigData>();

	/// <summary>
	/// Horizontal span used by flyPig to compute the turning point at -realWidth/2 and the exit
	/// point past realWidth/2.
	/// </summary>
	private float realWidth;

	public HPlayer hme {
		get {
			return HGameC.player;
		}
	}

	/// <summary>
	/// Id of the fixed-update listener that keeps the shop bubble on the pig's bone; -1 means none
	/// is registered.
	/// </summary>
	private int _boneId = -1;
	/// <summary>
	/// anchoredPosition of the most recently loaded pig prefab; StarGuaranteeFlyPig takes its start
	/// y from here, so creatPig must have finished first.
	/// </summary>
	private Vector3 _posOrigin;


	public FlyPigController()
	{
		// On these screens the width is rescaled so the height stays BASE_HEIGHT, so a screen
		// twice as wide as it is tall gives a realWidth of twice BASE_HEIGHT; other screens use
		// BASE_WIDTH as is.
		if (MatchUtil.IsIphoneX())
		{
			realWidth = Screen.width * ConstData.BASE_HEIGHT / Screen.height;
		}
		else
		{
			realWidth = ConstData.BASE_WIDTH;
		}
	}

    // 检测成长触发四叶草概率
    public void addTriggerRate()
    {
        // Raises the stored trigger probability after a level. enterRate maps to a pair of
        // activity ids: the first is checked with checkCanJoinActivityForG, and the second
        // supplies purchase data and the GPigFlyShopConfig row. Nothing changes when the player
        // cannot join, when the global trigger count has reached GGlobal.flyPigMaxTime, or when
        // canPurchase returns false.
        int inActivityID;
        int activityID;

        int enterRate = hme.hrole.getHPartData().enterRate;
        switch (enterRate)
        {
            case (int)HeroControl.EnterRate.HellClover:
                inActivityID = 419;
                activityID = 497;
                break;
            case (int)HeroControl.EnterRate.HellShopClover:
                inActivityID = 420;
                activityID = 498;
                break;
            case (int)HeroControl.EnterRate.MegaHellShopClover:
                inActivityID = 446;
                activityID = 542;
                break;
            default:
                inActivityID = 418;
                activityID = 496;
                break;
        }

        if (!hme.hactivity.checkCanJoinActivityForG(inActivityID))
        {
            return;
        }

        int num = HGameC.playerSave.getStringNum("fly_pig_clover_trigger");
        if (num >= GGlobal.flyPigMaxTime)
        {
            return;
        }

        GOperationsActivity1Config op1_config = GOperationsActivity1Config.getG(hme.hfunc.getOperationsActivity1Tool(activityID).GetActivityData().showIDList[0]);
        if (!canPurchase(activityID))
        {
            return;
        }
        int layer = op1_config.layer;

        int currProb = HGameC.playerSave.getStringNum("fly_pig_clover_bet_" + hme.hrole.getHPartData().enterRate.ToString()); // 当前概率

        GPigFlyShopConfig pigFlyShopConfig = GPigFlyShopConfig.getConfigByTypeId(activityID, layer);
        // A stored 0 counts as unset, so the value starts at startRate and addRate is added in the
        // same call. With startRate 500, addRate 200 and maxRate 1000, successive calls store 700,
        // 900, then 1100 capped to 1000.
        if (currProb == 0)
        {
            currProb = pigFlyShopConfig.startRate;
        }

        currProb += pigFlyShopConfig.addRate;
        currProb = currProb > pigFlyShopConfig.maxRate ? pigFlyShopConfig.maxRate : currProb;

        // The probability key includes enterRate, so each entry rate keeps its own value, while
        // the "fly_pig_clover_trigger" counter is shared by all of them.
        HGameC.playerSave.setString("fly_pig_clover_bet_" + hme.hrole.getHPartData().enterRate.ToString(), currProb.ToString());

        Ctrl.localLog("关卡结束，小猪四叶草概率:" + currProb.ToString());
    }

    // 尝试触发小猪概率
    public bool isTriggerPigShop()
    {
        // Rolls whether the pig shop appears, using the same enterRate-to-activity mapping and the
        // same gates as addTriggerRate; the log lines report the trigger count and how many times
        // the first show id has been bought.
        int inActivityID;
        int activityID;

        int enterRate = hme.hrole.getHPartData().enterRate;

        switch (enterRate)
        {
            case (int)HeroControl.EnterRate.HellClover:
                inActivityID = 419;
                activityID = 497;
                break;
            case (int)HeroControl.EnterRate.HellShopClover:
                inActivityID = 420;
                activityID = 498;
                break;
            case (int)HeroControl.EnterRate.MegaHellShopClover:
                inActivityID = 446;
                activityID = 542;
                break;
            default:
                inActivityID = 418;
                activityID = 496;
                break;
        }

        if (!hme.hactivity.checkCanJoinActivityForG(inActivityID))
        {
            return false;
        }

        int num = HGameC.playerSave.getStringNum("fly_pig_clover_trigger");
        Ctrl.localLog("小猪四叶草触发次数:" + num.ToString());
        if (num >= GGlobal.flyPigMaxTime)
        {
            return false;
        }

        // 读取购买次数
        OperationsActivity1Tool opActivityTool = hme.hfunc.getOperationsActivity1Tool(activityID);
        int showID = opActivityTool.GetActivityData().showIDList[0];
        OperationsActivity1ChildToolData chileData = opActivityTool.getDataDic().get(showID);

        GOperationsActivity1Config op1_config = GOperationsActivity1Config.getG(showID);

        Ctrl.localLog("小猪四叶草购买id:" + op1_config.id.ToString());
        if (chileData != null)
        {
            Ctrl.localLog("该id购买次数:" + chileData.buyTimes.ToString());
        }
        else
        {
            Ctrl.localLog("该id购买次数:" + 0.ToString());
        }


        if (!canPurchase(activityID))
        {
            return false;
        }

        int layer = op1_config.layer;

        int currProb = HGameC.playerSave.getStringNum("fly_pig_clover_bet_" + hme.hrole.getHPartData().enterRate.ToString()); // 当前概率

        // An unset value is initialised to startRate and saved without adding addRate, so the
        // first roll uses startRate itself.
        if (currProb == 0)
        {
            GPigFlyShopConfig pigFlyShopConfig = GPigFlyShopConfig.getConfigByTypeId(activityID, layer);
            currProb = pigFlyShopConfig.startRate;
            HGameC.playerSave.setString("fly_pig_clover_bet_" + hme.hrole.getHPartData().enterRate.ToString(), currProb.ToString());
        }

        Ctrl.localLog("小猪四叶草概率:" + currProb.ToString());
        // currProb is compared with MathUtils.randomInt(10000), so the probability is expressed on
        // a scale of 10000.
        if (MathUtils.randomInt(10000) < currProb)
        {
            // A success only increments the shared trigger counter; the stored probability is left
            // unchanged.
            HGameC.playerSave.setString("fly_pig_clover_trigger", (num + 1).ToString());
            Ctrl.localLog("小猪四叶草触发!!" + "触发次数为:" + (num + 1).ToString());
            return true;
        }
        else
        {
            Ctrl.localLog("小猪四叶草未触发!!");
        }

        return false;
    }


    /// <summary>
    /// Loads the pig prefab asynchronously and hands it to callback once it is ready. The prefab's
    /// anchoredPosition is read before reparenting and written back afterwards, and is also kept in
    /// _posOrigin. Dictionary.Add throws if the same object is already registered.
    /// </summary>
    public void creatPig(Action<GameObject> callback, Transform parent)
    {
        GameObject pigGameObject = null;
        LoadControl.loadOne(pigPah, delegate
        {
            pigGameObject = LoadControl.getAsset(pigPah);
            Vector3 pos0 = pigGameObject.GetComponent<RectTransform>().anchoredPosition;
            GGameUtils.setCusParent(pigGameObject.transform, parent);
            pigGameObject.GetComponent<RectTransform>().anchoredPosition = pos0;
            _posOrigin = pos0;

            pigMap.Add(pigGameObject, null);
            if (callback != null)
            {
                callback(pigGameObject);
            }
        });
    }

    /// <summary>
    /// Starts the standard flight for a pig that creatPig registered; otherwise the pigMap indexer
    /// throws. Any earlier sequence is completed first, which jumps it to its end and fires its
    /// callbacks, before a new sequence replaces it.
    /// </summary>
    public void flyPig(GameObject pigGameObject)
    {
        //飞猪的声音
        GMainC.audio.pauseSound(false);
        GMainC.audio.playUISoundByID(87);

        PigData pigData = pigMap[pigGameObject];
        if (pigData != null)
        {
            if (pigData.pigSequence != null)
            {
                pigData.pigSequence.Complete();
            }
        }
        // A negative x scale mirrors the pig for the leftward leg; the first tween's OnComplete
        // restores the positive scale and replays the sound at the turn.
        pigGameObject.transform.Find("pig").localScale = new Vector3(-0.5f, 0.5f);

        Sequence pigSequence = DOTween.Sequence();
        pigSequence.Append(pigGameObject.transform.DOLocalMoveX(-realWidth / 2, 10.0f).OnComplete(delegate () {
            pigGameObject.transform.Find("pig").localScale = new Vector3(0.5f, 0.5f);
            GMainC.audio.playUISoundByID(87);
        }).SetEase(Ease.Linear)).OnKill(delegate {
            pigSequence = null;
        });
        // Inserted at 10 seconds, exactly when the 10-second leftward tween ends, so the pig then
        // flies right to realWidth/2 + 200 for another 10 seconds, 20 seconds in all.
        pigSequence.Insert(10, pigGameObject.transform.DOLocalMoveX(realWidth / 2 + 200, 10.0f).SetEase(Ease.Linear));

        pigData = new PigData(pigSequence, true);
        pigMap[pigGameObject] = pigData;
    }

    /// <summary>
    /// Flies a registered pig leftward to a caller-supplied x. The start x is twice the target, so
    /// a distance of 300 starts at x 600 and ends at 300, with y set 50 below the y held in
    /// _posOrigin.
    /// </summary>
    public void StarGuaranteeFlyPig(GameObject pigGameObject ,float distance ,Action callback)
    {
        //飞猪的声音
        GMainC.audio.pauseSound(false);
        GMainC.audio.playUISoundByID(87);

        PigData pigData = pigMap[pigGameObject];
        if (pigData != null)
        {
            if (pigData.pigSequence != null)
            {
                pigData.pigSequence.Complete();
            }
        }
        pigGameObject.transform.Find("pig").localScale = new Vector3(0.5f, 0.5f);

        //猪去的坐标换成外面传入的  传入已回算回传给转轮用的坐标系
        RectTransform pigRect = pigGameObject.GetComponent<RectTransform>();
        pigRect.anchoredPosition = new Vector2(distance*2, _posOrigin.y - 50f);

        Sequence pigSequence = DOTween.Sequence();
        // Join runs the move and the scale-up to 1.5 in parallel over the same 4 seconds; only the
        // move's completion hides the pig and invokes callback.
        pigSequence.Join(pigRect.DOAnchorPosX(distance, 4f).OnComplete(delegate ()
        {
            pigGameObject.SetActive(false);
            callback?.Invoke();

        }).SetEase(Ease.Linear));
        pigSequence.Join(pigRect.DOScale(Vector3.one * 1.5f, 4f));
        pigSequence.OnKill(delegate {
            pigSequence = null;
        });
        pigSequence.Play();
        pigData = new PigData(pigSequence, true);
        pigMap[pigGameObject] = pigData;
    }


    /// <summary>
    /// Pauses a running pig, hides it and stops UI sound. isPigMoving is set true only when the
    /// sequence was active and playing, and false otherwise, so playPig later resumes only the pigs
    /// this call actually interrupted.
    /// </summary>
    public void pausePig(GameObject pigGameObject)
    {
    	if (pigGameObject != null && pigMap.ContainsKey(pigGameObject))
    	{
    		PigData pigData = pigMap[pigGameObject];
    		if (pigData.pigSequence != null && pigData.pigSequence.active && pigData.pigSequence.IsPlaying())
    		{
    			pigData.isPigMoving = true;

    			pigData.pigSequence.Pause();

    			pigGameObject.SetActive(false);

    			GMainC.audio.stopUISound();
			}
			else
			{
				pigData.isPigMoving = false;
            }
        }
    }

    /// <summary>
    /// Resumes the sequence and shows the pig only if pausePig marked it as moving; null or
    /// unregistered pigs and pigs without a sequence are ignored.
    /// </summary>
    public void playPig(GameObject pigGameObject)
    {
    	if (pigGameObject != null && pigMap.ContainsKey(pigGameObject))
    	{
    		PigData pigData = pigMap[pigGameObject];
    		if (pigData.pigSequence != null)
            {
                if (pigData.isPigMoving)
                {
                    pigData.pigSequence.Play();

                    pigGameObject.SetActive(true);

                    GMainC.audio.pauseSound(false);
                }
            }
        }
    }

    /// <summary>
    /// Both overlay children are hidden first, so no overlay from an earlier call stays visible;
    /// the chosen type then either sets a looping Spine animation on track 0 or turns on an
    /// overlay.
    /// </summary>
    public void setPigAnimation(GameObject pigGameObject,FlyPigType pigType)
    {
        Transform pigTrans = pigGameObject.transform.Find("pig");
        Transform shopTrans = pigGameObject.transform.Find("shop");
        Transform starMask = pigGameObject.transform.Find("star");

        shopTrans.gameObject.SetActive(false);
        starMask.gameObject.SetActive(false);

        switch (pigType)
        {
            case FlyPigType.NormalGold:
                pigTrans.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "fly", true); //黄色
                break;
            case FlyPigType.HighVideoGold:
                pigTrans.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "fly", true); //黄色
                break;
            case FlyPigType.RainbowVideo:
                pigTrans.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "fly2", true); //彩色
                break;
            case FlyPigType.NotHighVideoWild:
                pigTrans.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "fly3", true); //绿色
                break;
            case FlyPigType.ShopClover:
                {
                    // ShopClover leaves the current animation as it is; it shows the shop bubble,
                    // fills in its price and count, and pins it to the pig's "z" bone.
                    shopTrans.gameObject.SetActive(true);

                     //设置猪头骨骼点对应的商店弹窗对应的坐标
                    {
                        int activityID;
                        int enterRate = hme.hrole.getHPartData().enterRate;
                        switch (enterRate)
                        {
                            case (int)HeroControl.EnterRate.HellClover:
                                activityID = 497;
                                break;
                            case (int)HeroControl.EnterRate.HellShopClover:
                                activityID = 498;
                                break;
                            case (int)HeroControl.EnterRate.MegaHellShopClover:
                                activityID = 542;
                                break;
                            default:
                                activityID = 496;
                                break;
                        }

                        GOperationsActivity1Config config = GOperationsActivity1Config.getG(hme.hfunc.getOperationsActivity1Tool(activityID).GetActivityData().showIDList[0]);
                        // When the limit is reached, the method returns here with the bubble
                        // already shown but its texts and bone tracking not set.
                        if (!canPurchase(activityID))
                        {
                            return;
                        }

                        // RMB价格
                        if (config.shopCurrencyType == 2)
                        {
                            // Only currency type 2 fills in the price, from OsUtil.Price, and the
                            // count, from the first reward item; for other types the prefab's
                            // texts stay as they are.
                            GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(config.productId);
                            float usDollar = OsUtil.Price(rmbShopConfig.id);
                            shopTrans.Find("Text_cost").GetComponent<Text>().text = string.Format("{0}", usDollar);
                            SList<ItemData> itemList = RewardConfig.get(rmbShopConfig.rewardID).getShowItems();
                            if (itemList.Count > 0)
                            {
                                //内购物品数量
                                shopTrans.Find("Text_count").GetComponent<Text>().text = "x" + itemList[0].num.ToString();
                            }
                        }

                        SkeletonGraphic pigSkeleton = pigTrans.GetComponent<SkeletonGraphic>();
                        Spine.Bone zBone = pigSkeleton.Skeleton.FindBone("z");
                        // zBoneDeltaY is the bubble's initial vertical offset from the bone and
                        // zBonceShopY is the bone's initial y; both are captured once, for the
                        // listener below.
                        float zBoneDeltaY = (shopTrans.transform.position.y - zBone.GetWorldPosition(pigTrans).y );
                        float zBonceShopY = zBone.GetWorldPosition(pigTrans).y;

                        //初始化至骨骼点上方
                        shopTrans.transform.position = zBone.GetWorldPosition(pigTrans);

                        // Any earlier listener is cleared first, so only one listener is ever
                        // registered.
                        clearBoneTag();
                        //开启骨骼点监听
                        _boneId = TimeDriver.instance.setFixedUpdate(() => {
                            float deltaY = (zBone.GetWorldPosition(pigTrans).y - zBonceShopY) * 100 + zBoneDeltaY;
                            shopTrans.transform.position = zBone.GetWorldPosition(pigTrans) + new Vector3(0, deltaY);
                        });
                    }
                }

                break;
            case FlyPigType.StarGuarantee:
                {
                    starMask.gameObject.SetActive(true);
                    pigTrans.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "fly", true);
                }
                break;
        }
    }

    //检测是否达到购买上限
    private bool canPurchase(int functionId)
    {
        // Checks whether the activity's first show id can still be bought. It returns false when
        // there is no show id, when that id has no config, or when buyTimes has reached
        // limitTimes. A limitTimes of -1 means no cap, and a show id with no purchase data counts
        // as never bought. With limitTimes 3, buyTimes 3 gives false and buyTimes 2 gives true.
        OperationsActivity1Tool templateTool = hme.hfunc.getOperationsActivity1Tool(functionId);

        IntList showIDList = templateTool.GetActivityData().showIDList;
        if (showIDList.Count == 0)
        {
            return false;
        }

        int showID = showIDList[0];

        GOperationsActivity1Config op1_config = GOperationsActivity1Config.getG(showID);
        if (op1_config == null)
        {
            return false;
        }

        OperationsActivity1ChildToolData chileData = templateTool.getDataDic().get(showID);

        if (chileData != null && chileData.buyTimes >= op1_config.limitTimes && op1_config.limitTimes != -1)
        {
            return false;
        }
        return true;
    }

    //清理骨骼点监听
    private void clearBoneTag()
    {
        // Resetting to -1 means a repeated call does nothing, since the listener is cleared only
        // while an id is held.
        if (_boneId != -1)
        {
            TimeDriver.instance.clearFixedUpdate(_boneId);
            _boneId = -1;
        }
    }

    /// <summary>
    /// Kills the tween, unregisters and destroys the pig and releases the loaded prefab; the bone
    /// listener is cleared even when the pig is null or unknown.
    /// </summary>
    public void disposePig(GameObject pigGameObject) {
    	if (pigGameObject != null && pigMap.ContainsKey(pigGameObject)) {
    		PigData pigData = pigMap[pigGameObject];
    		if (pigData.pigSequence != null) {
                pigData.pigSequence.Kill();
                pigData.pigSequence = null;
            }
			pigMap.Remove(pigGameObject);
			UnityEngine.GameObject.Destroy(pigGameObject);

            LoadControl.unloadOne(pigPah);
		}

        clearBoneTag();
    }


}
