/*
 * Fills a level-goal panel from a level config's target task list, then plays its fade-in and
 * result animations. initData must run first. It stores the config, resets both goal areas and
 * routes each task by type. Hand-count goals go to aimItem0, gold and score goals to up to two
 * collect slots through showCollectItem, and every other type to a row of up to six card icons
 * through streakTarget, which also sets cardNum. showDetail later sizes that card row from
 * cardNum, cardAppear fades in whichever area is active, and failData walks the same task list
 * against the player's target states to mark each goal as met or failed. Delayed steps run as
 * TimeDriver timeouts spaced 200 ms apart.
 */
using DR;
using ShineEngine;
using System;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

namespace src.game.view.tool
{
    /// <summary>
    /// Keeps one panel's UI model plus the config and card count that initData sets; the other
    /// public methods read that state, so they expect initData to have run.
    /// </summary>
    public class LevelTargetShowTool
    {
        //任意消除x张牌
        private const int TypeMulti = 118;
        //多消特定牌
        private const int TypeGetGold = 119;
        //不能消除指定牌
        private const int TypeLevelCardSpecies = 121;
        //消除指定颜色x张
        private const int TypeClearByColor = 133;
        //消除指定花色
        private const int TypeClearBySpecies = 134;
        //完成特定局数
        private const int TypeHand = 137;
        //消除指定牌
        private const int TypeSpecialCard = 139;
        //积分
        private const int TypeGetScore = 145;
        /// <summary>
        /// Handled together with TypeClearBySpecies in streakTarget: each argument after the type
        /// selects a suit config.
        /// </summary>
        private const int TypeClearByItemSpecies = 186;

        /// <summary>
        /// Color keys compared with task arguments and with GGameLevelItemConfig.colorType; any
        /// other value falls back to the "random" image set.
        /// </summary>
        private const int CardTypeRed = 1;
        private const int CardTypeBlack = 2;

        private UIElement_aimItem _model;
        /// <summary>
        /// Set by initData and read again by failData, so failData needs initData to have run
        /// first.
        /// </summary>
        private GMapLevelConfig config;
        /// <summary>
        /// Row holding card0 to card5, found once under aimItem1 as _Item0; streakTarget,
        /// showDetail, cardAppear and failData all look its children up by these names.
        /// </summary>
        private Transform cardItem;
        /// <summary>
        /// Count of card icons wanted by the last card-row task; set only in streakTarget, so it
        /// keeps its earlier value (zero at first) when no such task runs, and it drives both the
        /// visibility loop and showDetail's scaling.
        /// </summary>
        private int cardNum;


        public LevelTargetShowTool(UIElement_aimItem model)
        {
            _model = model;
            cardItem = _model.root_aimItem1.transform.Find("_Item0");
            //子物体有目标文本的需要设置为禁用状态
            foreach (UnityEngine.UI.Text text in _model.transform.GetComponentsInChildren<UnityEngine.UI.Text>())
            {
                // Every Text under the model is recolored except those whose direct parent is
                // named "target", so labels inside the card and collect icons keep their own
                // color.
                if (!text.transform.parent.name.Equals("target"))
                {
                    text.color = new Color(0.5176471f, 0.21568628f, 0.19215687f);
                }
            }
        }
        /// <summary>
        /// Resets both goal areas, then lays out each task in config.targetTask in order; uiId only
        /// affects the final scaling.
        /// </summary>
        public void initData(GMapLevelConfig InConfig, int uiId)
        {
            config = InConfig;

            int[] taskIds = config.targetTask;
            // Both areas start hidden and each task case turns on the one it uses, so with no
            // valid task nothing is shown.
            _model.root_aimItem0.setActive(false);
            _model.root_aimItem1.setActive(false);
            _model.root.transform.localPosition = Vector3.zero;
            // Scales are reset here because the score case and the collect step below enlarge
            // these objects, and the same model can be filled again.
            _model.root_aimItem0.transform.localScale = Vector3.one;
            _model.root_aimItem1_collectRoot.transform.localScale = Vector3.one;
            int collectIndex = 0;


            //显示两个收集目标 需要隐藏收集目标1
            _model.root_aimItem1_collectRoot_collect.transform.Find("collect1").gameObject.SetActive(false);
            // The second collect slot is switched on here only when the task at index 1 is a gold
            // or score goal; e.g. tasks [hand, gold] show collect1, while [gold, hand] fill only
            // collect0 and leave collect1 hidden.
            for (int i = 0; i < taskIds.Length; i++)
            {
                GTaskConfig taskConfig = GTaskConfig.getG(taskIds[i]);
                if (taskConfig != null && (taskConfig.args[0] == TypeGetGold || taskConfig.args[0] == TypeGetScore))
                {
                    if (i == 1)
                    {
                        //显示两个收集目标 所以收集目标 index 1 为 true
                        _model.root_aimItem1_collectRoot_collect.transform.Find("collect1").gameObject.SetActive(true);
                    }
                }
            }
            //策划需求 当同时有multiple的时候 会在对应位置显示
            bool needShowCard = false;
            // These flags record which kinds of goal appeared, so the layout after the loop can
            // choose visibility and scales.
            bool needShowStreak = false;
            bool needShowCollect = false;
            bool needShowScore = false;

            for (int i = 0; i < taskIds.Length; i++)
            {
                GTaskConfig taskConfig = GTaskConfig.getG(taskIds[i]);
                if (taskConfig == null)
                {
                    Debug.LogError("关卡目标配置出错");
                    continue;
                }


                // A task data object is built for each task and passed to replaceText together
                // with the explain text.
                TaskData targetTask = HGameC.player.hquest.createTaskByID(taskConfig.id);
                // The first task argument is the goal type; any type not listed here goes to the
                // card row.
                switch (taskConfig.args[0])
                {

                    //完成特定局数
                    case TypeHand:
                        _model.root_aimItem0.setActive(true);
                        _model.root_aimItem0_Image_target.load(taskConfig.icon);
                        _model.root_aimItem0_Image_check.setActive(false);
                        _model.root_aimItem0_Image_failed.setActive(false);
                        _model.root_aimItem0_Text.setString(BaseC.logic.replaceText((int)LangResType.Pl_Task, taskConfig.explain));
                        // A hand-count goal hides aimItem1, but a later card-row or collect task
                        // turns it back on, so the result depends on task order.
                        _model.root_aimItem1.setActive(false);
                        needShowCard = true;
                        break;
                    //多消特定牌
                    case TypeGetGold:
                        _model.root_aimItem1_Text_streak.setString(BaseC.logic.replaceText((int)LangResType.Pl_Common, taskConfig.explain, targetTask));
                        showCollectItem(collectIndex, taskConfig, false, false);
                        collectIndex++;
                        // The collect-root text belongs to score goals; a gold goal hides it and
                        // puts its explain text in the streak label instead.
                        _model.root_aimItem1_collectRoot_Text.setActive(false);
                        needShowCollect = true;
                        break;
                    //积分
                    case TypeGetScore:
                        showCollectItem(collectIndex, taskConfig, false, false);
                        collectIndex++;
                        // Score goals are enlarged to 1.3, but if a gold goal also appears the
                        // collect step after the loop raises this to 1.5.
                        _model.root_aimItem1_collectRoot.transform.localScale = Vector3.one * 1.3f;
                        _model.root_aimItem1_collectRoot_Text.setActive(true);
                        _model.root_aimItem1_collectRoot_Text.setString(BaseC.logic.replaceText((int)LangResType.Pl_Common, taskConfig.explain, targetTask));
                        needShowScore = true;
                        break;
                    default:
                        // Resets the streak label's scale, which the collect step below may have
                        // raised to 1.2 in an earlier fill.
                        _model.root_aimItem1_Text_streak.transform.localScale=Vector3.one;
                        _model.root_aimItem1_Text_streak.setString(BaseC.logic.replaceText((int)LangResType.Pl_Common, taskConfig.explain, targetTask));
                        streakTarget(taskConfig, uiId);
                        needShowStreak = true;
                        break;
                }
            }
            // Base scale 0.9; raised to 1.1 below only on the level-entry UI when a hand goal and
            // a card-row goal both appear.
            _model.root.transform.localScale = Vector3.one * 0.9f;
            // Streak label: shown for a lone gold goal, which carries that goal's text, hidden for
            // any other single goal or whenever a score goal exists, and shown otherwise; e.g.
            // [gold, score] hides it, [gold, TypeMulti] shows it.
            if (needShowCollect && taskIds.Length == 1)
            {
                _model.root_aimItem1_Text_streak.setActive(true);
                
            }
            else if(taskIds.Length == 1 || needShowScore)
            {
                _model.root_aimItem1_Text_streak.setActive(false);
            }
            else
            {
                _model.root_aimItem1_Text_streak.setActive(true);
          
            }
            if (needShowCard)
            {
                if (taskIds.Length == 1)
                {
                    // A lone hand goal is shown larger, at 1.5.
                    _model.root_aimItem0.transform.localScale= Vector3.one * 1.5f;
                }
                //只有关卡综合界面才会缩小
                if (uiId == HGameUI.enterLevel.id)
                {

                    if (needShowStreak)
                    {
                        _model.root.transform.localScale = Vector3.one * 1.1f;
                    }
                }
            }
            if (needShowCollect)
            {
                // Applied last, so collect goals end at 1.5 even when a score goal set 1.3 above,
                // and the streak label grows to 1.2.
                _model.root_aimItem1_collectRoot.transform.localScale = Vector3.one * 1.5f;
                _model.root_aimItem1_Text_streak.transform.localScale = Vector3.one * 1.2f;
            }
        }
        public void cardAppear()
        {
            // Fades in the card row if it is active, otherwise the collect slots; each icon goes
            // transparent now and after 200*i+200 ms turns opaque and fires its show trigger, e.g.
            // card2 after 600 ms. All six cards or both slots are processed, hidden ones included.
            if (cardItem.gameObject.activeSelf)
            {
                for (int i = 0; i < 6; i++)
                {
                    Transform card = cardItem.Find("card" + i);
                    CanvasGroup canvasGroup = card.GetComponent<CanvasGroup>();
                    canvasGroup.alpha = 0;
                    TimeDriver.instance.setTimeOut(() => {
                        canvasGroup.alpha =1;
                       card.Find("target").GetComponent<Animator>().SetTrigger("show");
                        }, 200* i+200);
                    
                }
            }
            else if (_model.root_aimItem1_collectRoot.gameObject.activeSelf)
            {
                for (int i = 0; i < 2; i++)
                {
                     Transform collectItem = _model.root_aimItem1_collectRoot_collect.transform.Find("collect" + i);
                    CanvasGroup canvasGroup = collectItem.GetComponent<CanvasGroup>();
                    canvasGroup.alpha = 0;
                    TimeDriver.instance.setTimeOut(() => {
                        canvasGroup.alpha = 1;
                        collectItem.Find("target").GetComponent<Animator>().SetTrigger("show");
                    }, 200 * i + 200);
                }
            }

        }
        /// <summary>
        /// Switches aimItem1 to the card row, resets all six icons to a blue back, then sets up the
        /// first cardNum icons for the task type and hides the rest.
        /// </summary>
        private void streakTarget(GTaskConfig taskConfig, int uiId)
        {
            _model.root_aimItem1.setActive(true);
            cardItem.gameObject.SetActive(true);
            _model.root_aimItem1_collectRoot.setActive(false);
            // Resetting all six first clears number, color, check and failed images that an
            // earlier task or earlier fill may have turned on.
            for (int i = 0; i < 6; i++)
            {
                Transform cardItem = this.cardItem.Find("card" + i);
                cardItem.Find("target/Image_card").GetComponent<ImageLoader>().load(ConstData.AimBlueBg);
                cardItem.Find("target/Image_num").gameObject.SetActive(false);
                cardItem.Find("target/Image_color").gameObject.SetActive(false);
                cardItem.Find("Image_check").gameObject.SetActive(false);
                cardItem.Find("Image_failed").gameObject.SetActive(false);
                cardItem.GetComponent<CanvasGroup>().alpha = 1;
            }

            string colorStr;
            int conditionType = taskConfig.args[0];
            switch (conditionType)
            {
                case TypeMulti://任意消除x张牌
                    // TypeMulti only sets the count from args[1] and keeps blue backs; e.g. args
                    // {TypeMulti, 4} shows four blank cards.
                    cardNum = (taskConfig.args[1]);
                    break;
                case TypeSpecialCard://消除指定牌（红/黑x，数字x）
                    // After the type, arguments come in (color, value) pairs: args of length 7
                    // give (7-1)/2 = 3 cards, card i reading args[2i+1] and args[2i+2].
                    cardNum = (taskConfig.args.Length - 1) / 2;
                    colorStr = "random";
                    for (int i = 0; i < cardNum; i++)
                    {
                        Transform cardItem = this.cardItem.Find("card" + i);
                        cardItem.Find("target/Image_card").GetComponent<ImageLoader>().load(ConstData.AimWhiteBg);
                        cardItem.Find("target/Image_num").gameObject.SetActive(true);
                        int cardColor = taskConfig.args[i * 2 + 1];
                        switch (cardColor)
                        {
                            //红桃
                            case CardTypeRed:
                                colorStr = "red";
                                break;
                            //黑桃
                            case CardTypeBlack:
                                colorStr = "black";
                                break;
                            default:
                                colorStr = "random";
                                break;
                        }
                        if (taskConfig.args[i * 2 + 1] == -1)
                        {
                            colorStr = "random";
                        }

                        // The value is taken mod 13 for the image name; e.g. color 1 with value 14
                        // loads png/aim/aim_red_1.png, and color -1 or any unlisted color uses the
                        // random set.
                        string path = String.Format("png/aim/aim_{0}_{1}.png", colorStr, taskConfig.args[i * 2 + 2] % 13);
                        cardItem.Find("target/Image_num").GetComponent<ImageLoader>().load(path);
                    }
                    break;
                case TypeClearByColor://消除指定颜色x张 红黑色
                    //多传一个key的int值（1/2）表示颜色，之后是一个整数的X，0-13表示A-K 
                    cardNum = (taskConfig.args.Length - 1);
                    for (int i = 1; i < taskConfig.args.Length; i++)
                    {
                        this.cardItem.Find("card" + (i - 1)).Find("target/Image_card").GetComponent<ImageLoader>()
                            .load(taskConfig.args[i] == CardTypeRed ? ConstData.AimRedBg : ConstData.AimBlackBg);
                    }
                    break;
                case TypeClearBySpecies://消除指定花色
                case TypeClearByItemSpecies:
                    //多传一个key的int值（0/1/2/3），分别表示红桃、梅花、方块、黑桃 
                    cardNum = (taskConfig.args.Length - 1);
                    for (int i = 0; i < cardNum; i++)
                    {
                        Transform cardItem = this.cardItem.Find("card" + i);
                        cardItem.Find("target/Image_card").GetComponent<ImageLoader>().load(ConstData.AimWhiteBg);
                        cardItem.Find("target/Image_num").gameObject.SetActive(true);
                        cardItem.Find("target/Image_num").GetComponent<ImageLoader>().load(ConstData.AimSuitPath + GCardSuitConfig.getG(taskConfig.args[i + 1]).suitPath);
                    }
                    break;
                case TypeLevelCardSpecies://不能消除指定牌
                    // Each argument after the type is a level item config id; that config gives
                    // the color and suit images, while the id itself mod 13 picks the number
                    // image, e.g. id 27 gives 27 % 13 = 1.
                    cardNum = taskConfig.args.Length - 1;
                    for (int i = 0; i < cardNum; i++)
                    {
                        Transform cardItem = this.cardItem.Find("card" + i);
                        cardItem.Find("target/Image_card").GetComponent<ImageLoader>().load(ConstData.AimWhiteBg);
                        cardItem.Find("target/Image_color").gameObject.SetActive(true);
                        cardItem.Find("target/Image_num").gameObject.SetActive(true);
                        GGameLevelItemConfig gGameLevelItemConfig = GGameLevelItemConfig.getG(taskConfig.args[i+1]);
                        switch (gGameLevelItemConfig.colorType)
                        {
                            //红桃
                            case CardTypeRed:
                                colorStr = "red";
                                break;
                            //黑桃
                            case CardTypeBlack:
                                colorStr = "black";
                                break;
                            default:
                                colorStr = "random";
                                break;
                        }

                        string path = String.Format("png/aim/aim_{0}_{1}.png", colorStr, taskConfig.args[i + 1] % 13);
                        cardItem.Find("target/Image_num").GetComponent<ImageLoader>().load(path);
                        cardItem.Find("target/Image_color").GetComponent<ImageLoader>().load(ConstData.AimSuitPath + GCardSuitConfig.getG(gGameLevelItemConfig.suitType).suitPath);

                    }
                    break;
            }
            //设置active状态
            for (int i = 0; i < 6; i++)
            {
                // Only the first cardNum icons stay visible; a count above six still shows six,
                // and a type the switch does not handle leaves cardNum from the earlier call.
                this.cardItem.Find("card" + i).gameObject.SetActive(i < cardNum);
            }

        }
        /// <summary>
        /// 简略显示和详细显示
        /// </summary>
        /// <param name="needDetail"></param>
        public void showDetail(bool needDetail)
        {
            // The detailed view uses natural scale and no spacing.
            if (needDetail)
            {
                cardItem.localScale = Vector3.one;
                cardItem.GetComponent<HorizontalLayoutGroup>().spacing = 0;
 
            }
            else
            {
                // The compact view enlarges rows with fewer cards, e.g. cardNum 4 gives scale 1.9
                // and spacing 4, while zero or six and more fall to the default 1.5 with no
                // spacing.
                switch (cardNum)
                {
                    case 1:
                    case 2:
                    case 3:
                        cardItem.localScale = Vector3.one * 1.8f;
                        cardItem.GetComponent<HorizontalLayoutGroup>().spacing = 24;
                        break;
                    case 4:
                        cardItem.localScale = Vector3.one * 1.9f;
                        cardItem.GetComponent<HorizontalLayoutGroup>().spacing = 4;
                        break;
                    case 5:
                        cardItem.localScale = Vector3.one * 1.7f;
                        cardItem.GetComponent<HorizontalLayoutGroup>().spacing = 1;
                        break;
                    default:
                        cardItem.localScale = Vector3.one * 1.5f;
                        cardItem.GetComponent<HorizontalLayoutGroup>().spacing = 0;
                        break;
                }
            }

        }

        /// <summary>
        /// Marks each goal as met or failed after a level. targetState is indexed by the task's
        /// position in config.targetTask, so it needs an entry for each task. Collect goals call
        /// showCollectItem in the same order as initData, so slot indexes match.
        /// </summary>
        public void failData()
        {
            int[] taskIds = config.targetTask;
            bool[] targetState = HGameC.player.hrole.getTargetState();
            int collectIndex = 0;
            for (int i = 0; i < taskIds.Length; i++)
            {
                GTaskConfig taskConfig = GTaskConfig.getG(taskIds[i]);
                if (taskConfig == null)
                {
                    continue;
                }
                switch (taskConfig.args[0])
                {

                    //完成特定局数
                    case TypeHand:
                        _model.root_aimItem0_Image_check.setActive(targetState[i]);
                        _model.root_aimItem0_Image_failed.setActive(!targetState[i]);
                        break;
                    //多消特定牌
                    case TypeGetGold:
                        showCollectItem(collectIndex, taskConfig, true, targetState[i]);
                        collectIndex++;
                        break;
                    //积分
                    case TypeGetScore:
                        showCollectItem(collectIndex, taskConfig, true, targetState[i]);
                        collectIndex++;
                        break;
                    //其他目标
                    default:
                        _model.root_aimItem1.setActive(true);
                        cardItem.gameObject.SetActive(true);
                        _model.root_aimItem1_collectRoot.setActive(false);
                        var operationDatas = HGameC.player.hrole.GetOperationDatas();
                        // Card-row goals are re-checked against the player's recorded operations;
                        // with none recorded, no card is marked.
                        if (operationDatas != null)
                        {
                            GTaskData taskData = HGameC.player.hquest.checkGameLevelTask(config.targetTask[i], operationDatas);
                            int curNum = taskData.args1;
                            // delayStep counts visible cards, e.g. three give 3*200+200 = 800 ms,
                            // one 200 ms step past the 600 ms that cardAppear uses for card2.
                            int delayStep = 0;
                            for (int j = 0; j < 6; j++)
                            {
                                if (cardItem.Find("card" + j).gameObject.activeSelf)
                                {
                                    delayStep++;
                                }
                            }
                            TimeDriver.instance.setTimeOut(() => {
                                // A positive num marks every visible card as checked; otherwise
                                // the first args1 cards are checked and the rest failed, e.g.
                                // curNum 2 checks card0 and card1 and fails card2 to card5, hidden
                                // ones included.
                                if (taskData.num > 0)
                                {
                                    for (int j = 0; j < 6; j++)
                                    {
                                        Transform cardItem = this.cardItem.Find("card" + j);
                                        if (cardItem.gameObject.activeSelf)
                                        {
                                            cardItem.Find("Image_check").gameObject.SetActive(true);
                                            cardItem.Find("Image_failed").gameObject.SetActive(false);
                                        }
                                    }
                                }

                                else
                                {
                                    for (int j = 0; j < 6; j++)
                                    {
                                        Transform cardItem = this.cardItem.Find("card" + j);
                                        cardItem.Find("Image_check").gameObject.SetActive(j < curNum);
                                        cardItem.Find("Image_failed").gameObject.SetActive(j >= curNum);
                                    }
                                }
                            }, delayStep * 200 + 200);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Switches aimItem1 to the collect area and fills slot collect{collectIndex}. Check and
        /// failed marks show only when needShowResult is set, chosen by isFinish.
        /// </summary>
        private void showCollectItem(int collectIndex, GTaskConfig taskConfig, bool needShowResult, bool isFinish = false)
        {
            _model.root_aimItem1.setActive(true);
            // Hiding the card row here, while streakTarget hides the collect root, means a mix of
            // collect and card-row goals shows whichever area was handled last.
            cardItem.gameObject.SetActive(false);
            _model.root_aimItem1_collectRoot.setActive(true);
            Transform collectItem = _model.root_aimItem1_collectRoot_collect.transform.Find("collect" + collectIndex);
            if (taskConfig.args[0] == TypeGetScore)
            {
                collectItem.gameObject.SetActive(true);
                collectItem.Find("target/Image_card").gameObject.SetActive(true);
                collectItem.Find("target/Image_num").gameObject.SetActive(true);
                collectItem.Find("target/Image_worm").gameObject.SetActive(false);
                collectItem.Find("target/Image_card").GetComponent<ImageLoader>().load(ConstData.AimWhiteBg);
                // Score goals show a white card whose number image comes from args[2] mod 13, e.g.
                // 15 loads aim_random_2.png.
                string path = String.Format("png/aim/aim_random_{0}.png", taskConfig.args[2] % 13);
                collectItem.Find("target/Image_num").GetComponent<ImageLoader>().load(path);
            }
            else
            {
                collectItem.gameObject.SetActive(true);
                collectItem.Find("target/Image_card").gameObject.SetActive(false);
                collectItem.Find("target/Image_num").gameObject.SetActive(false);
                collectItem.Find("target/Image_worm").gameObject.SetActive(true);
                // Registered before load so the native-size step runs once this load completes.
                collectItem.Find("target/Image_worm").GetComponent<ImageLoader>().setOverFunc(() =>
                {
                    //虫虫图片比较特殊 size不要设置为200
                    collectItem.Find("target/Image_worm").GetComponent<Image>().SetNativeSize();
                });
                collectItem.Find("target/Image_worm").GetComponent<ImageLoader>().load(taskConfig.icon);
            }

            // The count label reads "x" plus needNum, e.g. "x20".
            collectItem.Find("target/Text").GetComponent<Text>().text = "x" + taskConfig.needNum;

            if (needShowResult)
            {
                collectItem.Find("Image_check").gameObject.SetActive(isFinish);
                collectItem.Find("Image_failed").gameObject.SetActive(!isFinish);
            }
            else
            {
                collectItem.Find("Image_check").gameObject.SetActive(false);
                collectItem.Find("Image_failed").gameObject.SetActive(false);
            }
        }
    }
}
