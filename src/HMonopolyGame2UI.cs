/*
 * Runs a timed catch game. A three-second countdown starts a per-frame Tick, and each Tick moves
 * the launcher ("send") side to side. It spawns fruit from the launcher on a timer, moves fruit
 * diagonally off the side walls, and tests them against the basket ("accept") that the player
 * drags horizontally. Fruit types are picked with weights equal to the scores of configs 1 to 3.
 * Once time is up and no fruit is above yMin, the caught score times the bet goes to
 * monopolyNew.GameOver, or the window just hides on zero. Fruit objects come from a pool and are
 * returned to it on the bet-change event.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class HMonopolyGame2UI : HGameUIBase
    {
        public HPlayer hme = HGameC.player;
        private UIModel_monopolyGame2UI _model;

        /// <summary>
        /// Filled with the current bet from HGameUI.monopolyNew.GetBet() in ToInit.
        /// </summary>
        private string ratString = "uiTexture/common/diaoyu_ui_icon_X{0}.png";

        //时间倒计时
        private int startTime = 0;
        /// <summary>
        /// Holds the countdown interval id first, then the update id set in ToStart.
        /// </summary>
        private int startTimeID = 0;
        private GMonopolyNewMainConfig mainConfig;

        //总时间
        private int allTime = 0;
        /// <summary>
        /// leftTime gates spawning and the end check, while leftShowTime starts 1000 higher and
        /// only drives the time bar; e.g. game2Time 30000 makes the bar start at 30000/31000.
        /// </summary>
        private int leftTime = 0;
        private int allShowTime = 0;
        private int leftShowTime = 0;

        //产生水果时间
        private int creatDelayTime = 0;

        //每次移动的时间
        private int everyMoveTime = 0;

        private int currSpeed = 0;
        /// <summary>
        /// xMin, xMax and yMin are half of sizeObj's size, truncated to int; e.g. a width of 601
        /// gives xMin -300 and xMax 300.
        /// </summary>
        private int xMin;
        private int xMax;
        private int yMin;
        private Vector3 pos ;
        /// <summary>
        /// +1 or -1, the launcher's current horizontal direction.
        /// </summary>
        private int dir;

        //获取水果的范围
        private Rect lanziSize;


        //是否可以拖动
        private bool isCanDrag = false;

        //刷新倒计时
        private int leftCount = 0;

        //拉伸数据
        private Vector2 lastPos;
        /// <summary>
        /// Scratch position for the basket during a drag, clamped before it is written back.
        /// </summary>
        private Vector3 hookPos;
        private float xMove;


        /// <summary>
        /// Pooled items start with a null fruit; CreatFruit instantiates the GameObject on first
        /// use, and the release function destroys it.
        /// </summary>
        private ObjectPool<FruitItem> fruitPool = new ObjectPool<FruitItem>(() => { return new FruitItem(); });
        /// <summary>
        /// usingFruit holds fruit still falling; hookedFruit holds caught fruit, which the score is
        /// summed from.
        /// </summary>
        private List<FruitItem> usingFruit = new List<FruitItem>(20);
        private List<FruitItem> hookedFruit = new List<FruitItem>(8);
        /// <summary>
        /// Spawn weights, one per fruit config id 1 to 3.
        /// </summary>
        private List<int> ratAll=new List<int>(4);
        
        
        
        
        
        protected override UIModel createModel()
        {
            return _model = new UIModel_monopolyGame2UI();
        }

        protected override void registLogics()
        {
            base.registLogics();
        }

        protected override void init()
        {
            base.init();

            Vector2 cal = _model.sizeObj.transform.sizeDelta;
            // The playfield is centred on zero, so xMax is the mirror of xMin.
            xMin = (int) (cal.x / 2f) * (-1);
            xMax = xMin * (-1);
            yMin = (int) (cal.y / 2f) * (-1);
            fruitPool.setReleaseFunc(v=>
            {
                GameObject.DestroyImmediate(v.fruit.gameObject);
            });

            DragBehaviour dragBehaviour = _model.drag.transform.GetComponent<DragBehaviour>();
            dragBehaviour.onDragStart = OnDragStart;
            dragBehaviour.onDrag = DrageCallBack;
            lanziSize = new Rect();
            lanziSize.Set(0, 0, _model.accept.transform.sizeDelta.x, _model.accept.transform.sizeDelta.y);

            
            // The PLAYER_WHEEL_BetChangeCallUI event closes the game and returns all fruit to the
            // pool.
            registPlayerEventListener(HPlayer.PLAYER_WHEEL_BetChangeCallUI, OnMonoplyNewGameOver);
        }

        protected override void dispose()
        {
            base.dispose();
            fruitPool.clear();
        }

        /// <summary>
        /// Reloads config and timers on every entry, then starts the countdown, resets positions
        /// and texts.
        /// </summary>
        protected override void onEnter()
        {
            base.onEnter();
            
            mainConfig = GMonopolyNewMainConfig.getG(HConst.MonopolyNew.NewMonopoly);
            allTime = leftTime = mainConfig.game2Time;
            allShowTime = leftShowTime = mainConfig.game2Time + 1000;
            creatDelayTime = mainConfig.game2CreatTime;
            everyMoveTime = mainConfig.game2MoveTime;

            isCanDrag = false;
            
            InitRandomF();
            ShowTime();
            ToInit();
            RushLang();
        }
        
       /// <summary>
       /// The weight of fruit i is its config score, so higher-scoring fruit spawn more often.
       /// </summary>
       private void InitRandomF()
        {
            ratAll.Clear();
            for (int i = 1; i <=3; i++)
            {
                GMonopolyNewGame2Config conf = GMonopolyNewGame2Config.getG(i);
                ratAll.Add(conf.score);
            }
        }
        
        //开局倒计时
        private void ShowTime()
        {
            _model.timeBG.setActive(true);
            // Puts tween group 2 at its start position before the countdown is shown.
            SetUITweenByGroupToPos(_model,2,true);
            startTime = 3;
            _model.timeCount.setString(startTime.ToString());
            // Ticks every 1000 ms from 3; at 0 it stops, plays tween group 2, hides the countdown
            // when the tween ends and starts the game.
            startTimeID = setInterval((id) =>
            {
                startTime--;
                _model.timeCount.setString(startTime.ToString());
                if (startTime <= 0)
                {
                    clearInterval(startTimeID);
                    PlayUITweenByGroup(_model,2,()=>
                    {
                        _model.timeBG.setActive(false);
                    });
                    ToStart();
                }
            }, 1000);
        }


        //初始化
        private void ToInit()
        {
            // A forced call so the bar is full-length straight away.
            RushLeftTime(true);
            _model.scorerat.load(string.Format(ratString, HGameUI.monopolyNew.GetBet()));
            _model.scoreCount.setString("0");
            _model.count1.setString(GMonopolyNewGame2Config.getG(1).score.ToString());
            _model.count2.setString(GMonopolyNewGame2Config.getG(2).score.ToString());
            _model.count3.setString(GMonopolyNewGame2Config.getG(3).score.ToString());
            // Launcher, basket and basket background are all centred horizontally.
            Vector3 p = _model.send.transform.localPosition;
            p.x = 0;
            _model.send.transform.localPosition = p;


            p = _model.accept.transform.localPosition;
            p.x = 0;
            _model.accept.transform.localPosition = p;
            _model.acceptBG.transform.localPosition = p;


            dir = 1;
            isCanDrag = false;
        }
        
        private void RushLang()
        {
            _model.title.setString(GTextEnum.Monopoly_game2_title);
            _model.dse.setString(GTextEnum.Monopoly_game2_dse);
        }

        //开始
        private void ToStart()
        {
            // Picks the first launcher speed; with creatDelayTime at 0, the first Tick spawns a
            // fruit immediately.
            CaculateSpeed();
            //设置可以拖动
            isCanDrag = true;
            creatDelayTime = 0;
            startTimeID = setUpdate(() => { Tick(); });
        }

        /// <summary>
        /// Each call counts as 20 ms whatever the real frame time. The order is timers, launcher
        /// speed, launcher move, spawn, fruit move, catch, bar, end check.
        /// </summary>
        void Tick()
        {
            everyMoveTime -= 20;
            leftTime -= 20;
            //UI倒计时
            leftShowTime -= 20;

            //重新计算移动速度
            if (everyMoveTime <= 0)
            {
                CaculateSpeed();
            }

            //移动发射
            CacuSendPos();
            //产生水果
            ChenckSendF();
            //计算水果位置
            RushFruitPos();
            //计算获取

            CheckGet();
            
            RushLeftTime(false);
            if (IsEnd())
            {
                clearUpdate(startTimeID);
                ToRes();
                return;
            }

            
        }

        
        private bool IsEnd()
        {
            // Once leftTime has run out, the round ends when no fruit is left in play, or when
            // every remaining fruit is at or below yMin.
            if (leftTime > 0)
            {
                return false;
            }

            if (usingFruit.Count == 0)
            {
                return true;
            }

            bool isEnd = true;
            for (int i = 0; i < usingFruit.Count; i++)
            {
                if (usingFruit[i].fruit.localPosition.y>yMin)
                {
                    isEnd = false;
                    return isEnd;
                }
            }
            
            return isEnd;
        }

        private void CacuSendPos()
        {
            pos = _model.send.transform.localPosition;
            // Moves currSpeed units per tick and bounces off the edges; e.g. xMax 300, x 295,
            // speed 10 and dir 1 give 305, clamped to 300, with dir flipped to -1.
            pos.x += dir * currSpeed;
            if (pos.x < xMin)
            {
                dir *= -1;
                pos.x = xMin;
            }

            if (pos.x > xMax)
            {
                dir *= -1;
                pos.x = xMax;
            }

            _model.send.transform.localPosition = pos;
        }

        //产生水果
        private void ChenckSendF()
        {
            // No new fruit after time is up, but fruit already in play keep falling until IsEnd
            // passes.
            if (leftTime<=0)
            {
                return;
            }
						
            creatDelayTime -= 20;
            if (creatDelayTime <= 0)
            {
                creatDelayTime = mainConfig.game2CreatTime;
                CreatFruit();
            }
        }

        private void CreatFruit()
        {
            // Reused pool items keep their GameObject, and only new ones are instantiated from the
            // fruitItem template.
            FruitItem item = fruitPool.getOne();
            if (item.fruit == null)
            {
                GameObject o = GameObject.Instantiate(_model.fruitItem.gameObject, _model.fruitItem.transform.parent);
                item.fruit = o.transform as RectTransform;
                item.rect = new Rect();
                item.rect.Set(0, 0, item.fruit.rect.width, item.fruit.rect.height);
            }
            item.fruit.gameObject.SetActive(true);
            ImageLoader image = item.fruit.GetComponent<ImageLoader>();

            int allRat = 0;
            for (int i = 0; i < ratAll.Count; i++)
            {
                allRat += ratAll[i];
            }

            // Weighted pick over the integer range [0, allRat); e.g. weights 10, 30, 60 and result
            // 35 skip the first (35-10=25) and stop at the second, giving id 2.
            int result = Random.Range(0,allRat);
            int fruitID = 1;

            for (int i = 0; i < ratAll.Count; i++)
            {
                if (ratAll[i]>result)
                {
                    fruitID = i + 1;
                    break;
                }
                else
                {
                    result -= ratAll[i];
                }
                
            }
            
            
            
            
            
            
            item.id = fruitID;
            // Placed at the launcher's world position, so it drops from where the launcher is now.
            item.fruit.transform.position = _model.send.transform.position;

            GMonopolyNewGame2Config conf = GMonopolyNewGame2Config.getG(fruitID);
            item.xSpeed = conf.speedX;
            item.ySpeed = conf.speedY;
            // Random.Range(0, 2) returns 0 or 1, so each direction has an even chance.
            if (Random.Range(0, 2) == 0)
            {
                item.dir = 1;
            }
            else
            {
                item.dir = -1;
            }
            image.load(conf.icon);
            usingFruit.Add(item);
        }

        private void RushFruitPos()
        {
            for (int i = 0; i < usingFruit.Count; i++)
            {
                FruitItem fruitItem = usingFruit[i];
                pos = fruitItem.fruit.localPosition;
                // Speeds are per second, applied as 0.02 s per tick; e.g. xSpeed 100 moves 2
                // units. Fruit bounce off the side walls, and nothing here stops them at the
                // bottom.
                pos.x += fruitItem.xSpeed * fruitItem.dir * 0.02f;
                pos.y -= fruitItem.ySpeed * 0.02f;
                if (pos.x < xMin)
                {
                    fruitItem.dir *= -1;
                    pos.x = xMin;
                }

                if (pos.x > xMax)
                {
                    fruitItem.dir *= -1;
                    pos.x = xMax;
                }

                fruitItem.fruit.localPosition = pos;
            }
        }
        
        private void CheckGet()
        {

            pos = _model.accept.transform.localPosition;
            // The catch zone is a 5-unit-high strip at the basket's y, centred on its x.
            lanziSize.Set(pos.x-lanziSize.width/2f, pos.y , lanziSize.width, 5f);

            for (int i = 0; i < usingFruit.Count; i++)
            {
                FruitItem item = usingFruit[i];
                pos = item.fruit.localPosition;
                // The fruit rectangle is centred on the fruit's position.
                item.rect.Set(pos.x-item.rect.width/2f, pos.y-item.rect.height/2f, item.rect.width, item.rect.height);
                if (item.rect.Overlaps(lanziSize))
                {
                    hookedFruit.Add(item);
                    item.fruit.gameObject.SetActive(false);
                    // Removes during the loop, then returns right away, so at most one fruit is
                    // caught per tick and no index is skipped.
                    usingFruit.RemoveAt(i);
                    RushScore();
                    _model.endEffect.setActive(true);
                    _model.endEffect.PlayAnim("baodian", false);
                    // Moves the burst effect to where the caught fruit was.
                    _model.endEffect.transform.position = item.fruit.position;
                    return;
                }
            }
        }

        
        
        //刷新分数
        private void RushScore()
        {
            // Recomputed from all caught fruit rather than added to, so the text always matches
            // hookedFruit.
            int allScore=0;
            for (int i = 0; i < hookedFruit.Count; i++)
            {
                GMonopolyNewGame2Config conf = GMonopolyNewGame2Config.getG(hookedFruit[i].id);
                allScore += conf.score;
            }

            _model.scoreCount.setString(allScore.ToString());
        }

        //刷新倒计时
        private void RushLeftTime(bool isDir=true)
        {
            leftCount++;
            // The non-short-circuit | always runs leftCount++. Non-forced calls redraw only when
            // the count passes 5, so every sixth Tick, and a forced call redraws at once; both
            // reset the count.
            if (leftCount>5 | isDir)
            {
                leftCount = 0;
                float fill = (leftShowTime*1.0f) / allShowTime;
                _model.Button_timeUp.image.fillAmount = fill;
            }
        }

        private void OnDragStart(Vector2 pos)
        {
            lastPos = pos;
        }

        private void DrageCallBack(Vector2 dete, Vector2 pos)
        {
            // lastPos is updated before the isCanDrag check, so the first drag after enabling
            // starts from the last finger position rather than jumping.
            float xMove = pos.x - lastPos.x;
            lastPos = pos;
            if (!isCanDrag)
            {
                return;
            }
						
            hookPos = _model.accept.transform.localPosition;
            // Lerp with t 0.9 moves the basket 90% of the finger's motion; e.g. a 10-unit drag
            // moves it 9.
            xMove = Mathf.Lerp(hookPos.x, hookPos.x + xMove, 0.9f);
            hookPos.x = xMove;
            
            if (hookPos.x<xMin)
            {
                hookPos.x = xMin;
            }
            if (hookPos.x > xMax)
            {
                hookPos.x = xMax;
            }

            _model.accept.transform.localPosition = hookPos;
            _model.acceptBG.transform.localPosition = hookPos;
        }

        /// <summary>
        /// Sums the caught scores. Zero hides the window; otherwise GameOver gets score times bet,
        /// e.g. 30 × 2 = 60, with 2 as its second argument.
        /// </summary>
        private void ToRes()
        {
            isCanDrag = false;
            int allscore = 0;
            for (int i = 0; i < hookedFruit.Count; i++)
            {
                GMonopolyNewGame2Config conf = GMonopolyNewGame2Config.getG(hookedFruit[i].id);
                allscore += conf.score;
            }
            _model.scoreCount.setString(allscore.ToString());

            if (allscore==0)
            {
                hide();
                return;
            }
            
            hme.monopolyNew.GameOver(allscore*HGameUI.monopolyNew.GetBet(),2);
        }

        protected override void onExit()
        {
            base.onExit();
            clearInterval(startTimeID);
        }

        private void CaculateSpeed()
        {
            // Unity's integer Random.Range excludes the upper bound, so game2MoveSpeed[1] itself
            // is never chosen; the timer restarts at game2MoveTime.
            currSpeed = Random.Range(mainConfig.game2MoveSpeed[0], mainConfig.game2MoveSpeed[1]);
            everyMoveTime = mainConfig.game2MoveTime;
        }

        /// <summary>
        /// Hides the game, then deactivates every falling and caught fruit and returns them to the
        /// pool, so the next round starts empty.
        /// </summary>
        private void OnMonoplyNewGameOver()
        {
            hide();
            for (int i = 0; i < usingFruit.Count; i++)
            {
                usingFruit[i].fruit.gameObject.SetActive(false);
                fruitPool.back(usingFruit[i]);
            }
            usingFruit.Clear();

            for (int i = 0; i < hookedFruit.Count; i++)
            {
                hookedFruit[i].fruit.gameObject.SetActive(false);
                fruitPool.back(hookedFruit[i]);
            }
            hookedFruit.Clear();
        }

        public override bool escHide()
        {
            // Returning true lets the escape key hide this window.
            return true;
        }

        /// <summary>
        /// Pool entry for one fruit: its RectTransform, config id, horizontal direction, per-second
        /// speeds and a reusable hit rectangle.
        /// </summary>
        private class FruitItem
        {
            public RectTransform fruit;

            public int dir;
            public int id;

            public int xSpeed;
            public int ySpeed;
            
            public Rect rect;
        }
    }
