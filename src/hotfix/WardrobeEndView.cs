/*
 * Drives the result screen that follows a wardrobe purchase or save. Open splits the chosen shop
 * ids into purchasable items, totals their cost and prosperity, and checks the player's balance.
 * It then loads an off-screen model rig and renders it into a RenderTexture shown in the hero
 * image. The girl and boy NPC entities are loaded into that rig and dressed with their entry
 * outfit, the purchased items and the selected items. After a purchase, BuyEndTween puts the entry
 * skins back on and starts a countdown; on an early tick, PutOnSkins plays an effect and applies
 * the new outfit. Quitting runs through OnQuitForBuy, which returns either to the wardrobe main
 * view or to the registered quit handler.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class WardrobeEndView
    {
        private UIElement_wardrobeEndView _uiElement;
        private bool isFullMoney;
		public HPlayer hme = HGameC.player;
        private Color _costStartColor;
        //新的物品，要购买的，不可批量购买的
        private IntList _buyShopIds = new IntList();
        private IntList _selectedWardrobeIds = new IntList();
        //新的物品，要购买的，可批量购买的
        private SList<WardrobeItemBuyData> _batchBuyDatas = new SList<WardrobeItemBuyData>();

        private Action _quitHandler;
        private Action _buyHandler;
        private bool _isFromSave;

        public bool isBuyState;
        private HWardrobeUI _mainUI;

        public bool IsFromSave => _isFromSave;

        /// <summary>
        /// NPC entities keyed by hero id. At most one entity per hero is created, and entities are
        /// reused across Opens until Dispose.
        /// </summary>
        private IntObjectMap<NpcWardRobeEntity> m_npcEntityArray = new IntObjectMap<NpcWardRobeEntity>();

        private bool _girlNewSkin;
        private bool _boyNewSkin;
        
        private Vector2 _heroStartPos;
        private Vector2 _borderStartPos;
        /// <summary>
        /// Vertical margin added to half the character height when sizing the orthographic camera.
        /// </summary>
        private float heroSpace = 0.1f;

        private Sequence _scoreSequence;
        
        private GameObject skinModelObj;
        private Camera skinCamera;
        private RenderTexture renderTexture;
        private const string replaceSkinModelPath = "prefabs/replaceSkin/replaceSkin.prefab";
        
        /// <summary>
        /// One purchase effect instance per hero id. It is created lazily in InitHeroEffect and
        /// kept for reuse.
        /// </summary>
        private IntObjectMap<GameObject> m_npcEffectMap = new IntObjectMap<GameObject>();

        private IntList _enterGirlEquipWardrobeIds = new IntList();
        private IntList _enterBoyEquipWardrobeIds = new IntList();

        /// <summary>
        /// Countdown counter. StartCoolDown resets it to 10, and each display step decrements it by
        /// one.
        /// </summary>
        private int cooldownTime = 10;
        private float duration = 0.5f;
        /// <summary>
        /// -1 means no countdown timer is running. ClearTimer treats only positive ids as live.
        /// </summary>
        private int timerId = -1;

        public WardrobeEndView(UIElement_wardrobeEndView uiElement, HWardrobeUI mainUI)
        {
            _uiElement = uiElement;
            _mainUI = mainUI;
            _uiElement.Button_buy.click = OnBtnBuyClick;
            _uiElement.Button_quit.click = OnBtnQuitClick;
            _heroStartPos = _uiElement.hero.transform.anchoredPosition;
            _borderStartPos = _uiElement.border.transform.anchoredPosition;
            _costStartColor = _uiElement.Text_cost.text.color;
            _uiElement.sScrollView.setDataAction(RendererBatchBugItem);

			//以高为基准调整大小
			var standard = TriPeaks.Global.ConstData.BASE_WIDTH / TriPeaks.Global.ConstData.BASE_HEIGHT;
			var width = BaseSetting.Real_Width;
			var height = BaseSetting.Real_Height;
			var nowProportion = (float) width / height;
			// The RawImage is sized to cover the screen while keeping the base aspect ratio. For
			// example, with a 16:9 base (about 1.78), a 2400x1080 screen (ratio 2.22) gets
			// 2400x1350 and overflows vertically. A 1080x1440 screen (ratio 0.75) gets 2560x1440
			// and overflows horizontally.
			if(nowProportion >= standard)
			{
				_uiElement.RawImage.transform.sizeDelta = new Vector2(width, width / standard);
			}
			else
			{
				_uiElement.RawImage.transform.sizeDelta = new Vector2(height * standard, height);
			}
        }

        public void RegisterHandler(Action quitHandler)
        {
            _quitHandler = quitHandler;
        }

        /// <summary>
        /// isBuyState is reset here, and this is the only place the shown code clears the purchase
        /// lock. RefreshViewInfo must run before the models load, because it sets the _girlNewSkin
        /// and _boyNewSkin flags that the load callback reads.
        /// </summary>
        public void Open(IntList buyShopIds, IntList selectedWardrobeIds, bool isFromSave = false)
        {
            isBuyState = false;
            SetActive(true);
            _isFromSave = isFromSave;

            RefreshViewInfo(buyShopIds);

            // The caller's list is kept by reference, not copied, and SetWardrobe reads it later.
            _selectedWardrobeIds = selectedWardrobeIds;

            _uiElement.Text_cooldown.setActive(false);
            _uiElement.Image_cooldown.setActive(false);
            ClearTimer();

            // The callback runs at once if the rig already exists; otherwise it runs after the
            // asset loads. Only heroes that get a new purchasable item are loaded and positioned.
            LoadReplaceSkin(() =>
            {
                if (_girlNewSkin)
                    LoadHero(WardrobeRoleId.girl);
                if (_boyNewSkin)
                    LoadHero(WardrobeRoleId.boy);
                ResetHeroPos();
            });
            
            OpenAni();
            
            _uiElement.Text_tips_acquire.setString("get");
            _uiElement.Text_tips_expends.setString("cost");
            _uiElement.Text_buy.setString(GTextEnum.Buy);
            _uiElement.Text_prosperity_grid.setString(GTextEnum.Wardrobe_end_prosperity_grid);
            _uiElement.Text_cost_grid.setString(GTextEnum.Wardrobe_end_cost_grid);
            if (_isFromSave)
            {
                _uiElement.Text_title.setString(GTextEnum.Wardrobe_end_save_title);
                _uiElement.Text_quit.setString(GTextEnum.Text_return);
            }
            else
            {
                _uiElement.Text_quit.setString(GTextEnum.BtnQuit);
                _uiElement.Text_title.setString(GTextEnum.Wardrobe_end_title);
            }
        }

        /// <summary>
        /// A previous sequence is killed only while it is still playing. Its OnKill handler then
        /// clears _scoreSequence.
        /// </summary>
        private void OpenAni()
        {
            if (_scoreSequence != null && _scoreSequence.IsPlaying())
            {
                _scoreSequence.Kill();
            }
            
            // Local duration for the intro; it shadows the 0.5s field that BuyEndTween uses.
            float duration = 0.3f;
            
            // The hero image starts 1000 units left of its rest position and the border 1000 units
            // right. Both slide back together, so the panel opens from both sides at once.
            _uiElement.hero.transform.anchoredPosition = new Vector2(_heroStartPos.x - 1000f, _heroStartPos.y);
            _uiElement.border.transform.anchoredPosition = new Vector2(_borderStartPos.x + 1000f, _borderStartPos.y);
            
            _scoreSequence = DOTween.Sequence();
            _scoreSequence.Join(_uiElement.hero.transform.DOAnchorPosX(_heroStartPos.x,duration));
            _scoreSequence.Join(_uiElement.border.transform.DOAnchorPosX(_borderStartPos.x,duration));
            // Building and UI touch is turned back on only when the slide finishes.
            _scoreSequence.OnComplete(() =>
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
            }).OnKill(() =>
            {
                _scoreSequence = null;
            });
        }

        private void CloseAni()
        {
            
        }

        public void SetActive(bool active)
        {
            _uiElement.setActive(active);
        }
        
        /// <summary>
        /// Destroys every NPC entity, the instantiated rig and the temporary RenderTexture. The
        /// effect map is only cleared. Releasing the texture and nulling it lets the next
        /// SetCameraRender allocate a fresh one.
        /// </summary>
        public void Dispose()
        {
            foreach (NpcWardRobeEntity entity in m_npcEntityArray)
            {
                entity.Destroy();
            }
            m_npcEntityArray.clear();
            
            m_npcEffectMap.clear();

            if (skinModelObj != null)
            {
                GameObject.DestroyImmediate(skinModelObj);
            }
            if (renderTexture != null)
            {
                RenderTexture.ReleaseTemporary(renderTexture);
            }
            renderTexture = null;
        }

        void OnBtnBuyClick()
        {
            GMainC.audio.playSoundByID(292, true);

            // The online check is made before the isBuyState guard. isBuyState then blocks
            // repeated purchase requests until the next Open resets it.
            if (!HGameC.player.hsystem.checkOnline(true))
                return;

            if (isBuyState)
                return;

            //有需要购买的东西
            if (_buyShopIds.Count > 0)
            {
                // isFullMoney comes from RefreshViewInfo. Enough money sends every purchasable id
                // in one request; not enough shows a tip and leaves the lock unset. With no
                // purchasable items, the click does nothing.
                if (isFullMoney)
                {
                    isBuyState = true;
					hme.wardrobe.buyItems(_buyShopIds, false);
                }
                else
                {
                    HGameUI.getTips().showText(GTextEnum.Wardrobe_buyNotEnough_tips, new UnityEngine.Vector3(), 1200);
                }
            }
        }

        void OnBtnQuitClick()
        {
            GMainC.audio.playSoundByID(291, true);

            // Quitting is blocked while a purchase request is pending.
            if (isBuyState)
                return;

            OnQuitForBuy();
        }

        private void RefreshViewInfo(IntList buyShopIds)
        {
            //清空上次记录
            _batchBuyDatas.clear();
            _buyShopIds.clear();

            float sumGold = 0;
            float sumProsperity = 0;
            int type = 0;

            _girlNewSkin = false;
            _boyNewSkin = false;
            
            // type is overwritten for every item. The balance check, cost icon and colour
            // therefore use the currency of the last item in the list, while sumGold adds the
            // prices of all purchasable items. For example, prices 100 and 50 give a cost of 150,
            // which is affordable when that currency's balance is at least 150.
            buyShopIds.forEach(shopItemId =>
            {
                GWardrobeShopConfig shopConfig = GWardrobeShopConfig.getG(shopItemId);
                var itemConfig = GWardrobeItemConfig.GetGToB(shopConfig.wardrobeItemId, HGameC.player.hrole.IsUseNewRole());

                var cCurrency = shopConfig.costCoin;
                type = cCurrency.key;
                var value = cCurrency.value;

                // Activity and blind-box skins are left out of the list, the totals and the hero
                // flags, so they are never sent to buyItems.
                if (shopConfig.sellType != WardrobeType.HuodongSkin &&
                    shopConfig.sellType != WardrobeType.MingXiangSkin)
                {
                    _buyShopIds.add(shopItemId);
                    _batchBuyDatas.add(new WardrobeItemBuyData(shopItemId, type, value));

                    //只有可批量购买的，计算价格
                    sumGold += value;
                    sumProsperity += itemConfig.prosperity;

                    // Marks which heroes receive a purchasable item. This decides which models
                    // Open loads and which models ResetHeroPosById shows.
                    if (itemConfig.npcCharaterID == WardrobeRoleId.girl)
                    {
                        _girlNewSkin = true;
                    }
                    if (itemConfig.npcCharaterID == WardrobeRoleId.boy)
                    {
                        _boyNewSkin = true;
                    }
                }
            });

            isFullMoney = sumGold <= hme.role.getCurrency(type);

            _uiElement.Text_cost.setString(sumGold.ToString());
            // The cost text returns to its original colour when affordable and turns red
            // otherwise.
            _uiElement.Text_cost.text.color = isFullMoney ? _costStartColor : Color.red;
            _uiElement.Image_cost.load(CurrencyConfig.get(type).icon);
            _uiElement.Image_prosperity.load(GGlobal.prosperityIcon);
            _uiElement.Text_prosperity.setString(sumProsperity.ToString());
            // Hands the same list that RendererBatchBugItem indexes with dataIndex to the scroll
            // view.
            _uiElement.sScrollView.setDataList(_batchBuyDatas);
        }

        /// <summary>
        /// Fills a shop row with the item image, the currency icon and price of that entry, and a
        /// "+N" prosperity gain.
        /// </summary>
        private void RendererBatchBugItem(int itemIndex, int dataIndex)
        {
            UIElement_wardrobeShopItem temp = _uiElement.sScrollView.getGrid(itemIndex);
            WardrobeItemBuyData itemBuyData = _batchBuyDatas[dataIndex];
            var shopConfig = GWardrobeShopConfig.getG(itemBuyData.wardrobeShopId);
            var itemConfig = GWardrobeItemConfig.GetGToB(shopConfig.wardrobeItemId, HGameC.player.hrole.IsUseNewRole());
            temp.Image_item.load(itemConfig.show);
            temp.Image_cost.load(CurrencyConfig.get(itemBuyData.consumeType).icon);
            temp.Text_cost.setString(itemBuyData.price.ToString());
            temp.Image_prosperity.load(GGlobal.prosperityIcon);
            temp.Text_prosperity.setString("+" + itemConfig.prosperity);
        }
        
        /// <summary>
        /// The rig is instantiated only once and reused on later Opens, where only the camera
        /// binding is redone. If the asset fails to load, the callback never runs and no hero is
        /// loaded.
        /// </summary>
        private void LoadReplaceSkin(Action callback)
        {
            if (skinModelObj != null)
            {
                SetCameraRender();
                callback?.Invoke();
                return;
            }

            LoadControl.loadOne(replaceSkinModelPath, () =>
            {
                var assetObj = LoadControl.getResource(replaceSkinModelPath);
                if (assetObj != null)
                {
                    skinModelObj = GameObject.Instantiate(assetObj as UnityEngine.Object) as GameObject;
                    // Places the rig 3000 units to the left so it renders only through its own
                    // camera and stays out of the main scene view.
                    skinModelObj.transform.position = Vector3.left * 3000;
                    SetCameraRender();
                    callback?.Invoke();
                }
            });
        }
        
        /// <summary>
        /// Expects a child named "Camera" under the rig. The camera clears to fully transparent
        /// black, so only the models appear over the UI. One 1920x1080 temporary texture is
        /// allocated on first use and reused afterwards; it feeds the hero RawImage.
        /// </summary>
        private void SetCameraRender()
        {
            skinCamera = skinModelObj.transform.Find("Camera").GetComponent<Camera>();
            skinCamera.backgroundColor = new Color(0, 0, 0, 0);

            const int width = 1920;
            const int height = 1080;

            if (renderTexture == null)
                renderTexture = RenderTexture.GetTemporary(width, height, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            skinCamera.targetTexture = renderTexture;
            _uiElement.hero.rawImage.texture = renderTexture;
            _uiElement.hero.setActive(true);
        }
        
        /// <summary>
        /// Applies outfit ids to one hero in this order: the outfit worn on entering, then
        /// purchased items belonging to that hero, then selected items belonging to that hero.
        /// LoadSkin runs once at the end to apply them all. The entity must already be in
        /// m_npcEntityArray.
        /// </summary>
        private void SetWardrobe(int heroId)
        {
            if (heroId == WardrobeRoleId.girl)
            {
                _enterGirlEquipWardrobeIds.forEach((int wardrobeId) =>
                {
                    m_npcEntityArray[heroId].SetWardrobeId(wardrobeId, true);
                });
            }
            else
            {
                _enterBoyEquipWardrobeIds.forEach((int wardrobeId) =>
                {
                    m_npcEntityArray[heroId].SetWardrobeId(wardrobeId, true);
                });
            }
            
            for (int i = 0; i < _buyShopIds.Count; i++)
            {
                // Maps the shop id to its item config for the active role variant, then checks
                // ownership through the plain item config.
                var wardrobeId = GWardrobeItemConfig.GetGToB(GWardrobeShopConfig.getG(_buyShopIds[i]).wardrobeItemId, HGameC.player.hrole.IsUseNewRole()).id;
                if (GWardrobeItemConfig.getG(wardrobeId).npcCharaterID == heroId)
                {
                    m_npcEntityArray[heroId].SetWardrobeId(wardrobeId, true);
                }
            }
            
            for (int i = 0; i < _selectedWardrobeIds.Count; i++)
            {
                int wardrobeId = _selectedWardrobeIds[i];
                if (GWardrobeItemConfig.getG(wardrobeId).npcCharaterID == heroId)
                {
                    m_npcEntityArray[heroId].SetWardrobeId(wardrobeId, true);
                }
            }

            m_npcEntityArray[heroId].LoadSkin();
        }

        /// <summary>
        /// Hero ids 1 and 2 are hard-coded here, as they are in ResetNpcEffect.
        /// </summary>
        private void ResetHeroPos()
        {
            ResetHeroPosById(1);
            ResetHeroPosById(2);
        }

        /// <summary>
        /// Sets an absolute position: a non-boy hero moves to x -0.5 when the boy also has a new
        /// skin, and the boy moves to x 0.5 when the girl does. Either stays at 0 when alone. Id 2
        /// sits at z 0 and others at z 1.5. The model is hidden unless that hero has a new skin,
        /// and any existing effect is realigned to it.
        /// </summary>
        private void ResetHeroPosById(int heroId)
        {
            if (!m_npcEntityArray.contains(heroId))
            {
                return;
            }
            var oldT = m_npcEntityArray[heroId].transform.localPosition;
            
            float x = _boyNewSkin ? -0.5f : 0f;
            
            if (heroId == WardrobeRoleId.boy)
            {
                x = _girlNewSkin ? 0.5f : 0f;
            }
            m_npcEntityArray[heroId].transform.localPosition = new Vector3(x, oldT.y, heroId == 2 ? 0 : 1.5f);
            
            m_npcEntityArray[heroId].gameobject.SetActive(false);
            
            if (_girlNewSkin && heroId == WardrobeRoleId.girl)
            {
                m_npcEntityArray[heroId].gameobject.SetActive(true);
            }
            if (_boyNewSkin && heroId == WardrobeRoleId.boy)
            {
                m_npcEntityArray[heroId].gameobject.SetActive(true);
            }
            
            var tempEffGo = m_npcEffectMap.get(heroId);
            if (tempEffGo != null)
            {
                RefreshEffectTrans(tempEffGo, m_npcEntityArray[heroId].transform);
            }
        }

        /// <summary>
        /// An existing entity is just redressed. A new one is created under the rig, registered
        /// before its model appears, and the cb argument is invoked with false. TryShowModel is
        /// passed the GameObject overload of LoadHero as its callback.
        /// </summary>
        private void LoadHero(int heroId,Action<bool> cb = null)
        {
            if (m_npcEntityArray.contains(heroId))
            {
                SetWardrobe(heroId);
                return;
            }

            var npcEntity = new NpcWardRobeEntity(heroId, skinModelObj.transform, true);
            npcEntity.LoadAsset();
            m_npcEntityArray.put(heroId, npcEntity);
            cb?.Invoke(false);
            
            m_npcEntityArray[heroId].TryShowModel(LoadHero);
        }

        /// <summary>
        /// Sizes the orthographic camera to half the configured character height plus the margin;
        /// for example, a height of 3 gives 1.6. The model is turned 180 degrees so it faces the
        /// camera. Unlike ResetHeroPosById, the side offset here is added to the current x.
        /// </summary>
        private void LoadHero(int heroId, GameObject heroObj)
        {
            var heigh = (GNPCCharaterConfig.getG(heroId).wardRobeHeigh / 2.0f) + heroSpace;
            skinCamera.orthographicSize = heigh;
            
            heroObj.SetActive(true);
            heroObj.transform.rotation = Quaternion.Euler(0, 180, 0);

            var oldT = m_npcEntityArray[heroId].transform.localPosition;
            float x = oldT.x + (_boyNewSkin ? -0.5f : 0f);
            
            if (heroId == WardrobeRoleId.boy)
            {
                x = oldT.x + (_girlNewSkin ? 0.5f : 0f);
            }
            m_npcEntityArray[heroId].transform.localPosition = new Vector3(x, oldT.y, oldT.z);
            
            InitHeroEffect(heroId);
            SetWardrobe(heroId);
        }

        /// <summary>
        /// Copies the ids element by element, so later changes to the caller's lists do not affect
        /// what SetWardrobe applies.
        /// </summary>
        public void SaveEnterEquipWardrobe(IntList enterGirlEquipWardrobeIds, IntList enterBoyEquipWardrobeIds)
        {
            _enterGirlEquipWardrobeIds.clear();
            _enterBoyEquipWardrobeIds.clear();
            enterGirlEquipWardrobeIds.forEach((int wardrobeId) =>
            {
                _enterGirlEquipWardrobeIds.add(wardrobeId);
            });
            enterBoyEquipWardrobeIds.forEach((int wardrobeId) =>
            {
                _enterBoyEquipWardrobeIds.add(wardrobeId);
            });
        }

        /// <summary>
        /// Slides the hero image to x 0 and pushes the border off to the right. The NPCs are
        /// redressed in their entry outfit so the new one can be revealed during the countdown.
        /// Tapping the window mask skips straight to quitting.
        /// </summary>
        public void BuyEndTween()
        {
            _uiElement.hero.transform.DOAnchorPosX(0, duration);
            _uiElement.border.transform.DOAnchorPosX(BaseSetting.Real_Width, duration);
            HGameUI.gameOuter.changeMoveState(3);
            
            ResetNpcSkins();

            StartCoolDown();
            _uiElement.Image_cooldown.setActive(true);
            HGameUI.windowMask.show(new Action(() =>
            {
                GMainC.audio.playSoundByID(295, true);
                HGameUI.windowMask.hide();
                OnQuitForBuy();
            }));
        }

        /// <summary>
        /// Stops the countdown and hides effects before leaving. From a save, control returns to
        /// the wardrobe's own view; otherwise the registered quit handler runs.
        /// </summary>
        private void OnQuitForBuy()
        {
            ClearTimer();

            ResetNpcEffect();
            
            _uiElement.Image_cooldown.setActive(false);

            if (_isFromSave)
            {
                _mainUI.ChangeMoveState();
                SetActive(false);
                _mainUI.ShowHero();
            }
            else
            {
                _quitHandler?.Invoke();
            }
        }

        private void ResetTweenPos()
        {
            _uiElement.border.transform.anchoredPosition = _borderStartPos;
            _uiElement.hero.transform.anchoredPosition = _heroStartPos;
        }

        /// <summary>
        /// The label shows 10 and the counter drops to 9 before the timer starts. The main UI owns
        /// the timer, and its id is kept so ClearTimer can stop it.
        /// </summary>
        private void StartCoolDown()
        {
            ClearTimer();
            cooldownTime = 10;
            _uiElement.Text_cooldown.setActive(true);
            _uiElement.Text_cooldown.setString(GTextEnum.Tap_skip + cooldownTime--);
            timerId = _mainUI.StartEndViewCoolDown(RefreshCoolDown);
        }
        
        /// <summary>
        /// Each tick shows the counter and then decrements it. The first tick shows 9 and leaves 8,
        /// which triggers PutOnSkins. Later ticks show 8 down to 1. When the counter reaches 0, the
        /// next tick calls OnQuitForBuy, which also clears the timer, and the label update still
        /// runs after it.
        /// </summary>
        private void RefreshCoolDown(int num)
        {
            if (cooldownTime <= 0)
            {
                OnQuitForBuy();
            }
            
            _uiElement.Text_cooldown.setString(GTextEnum.Tap_skip + cooldownTime--);
            if (cooldownTime == 8)
            {
                PutOnSkins();
            }
        }

        /// <summary>
        /// An existing effect is only realigned. Otherwise the prefab loads asynchronously and is
        /// instantiated under the entity's parent, so it shares the entity's local space before
        /// being stored for reuse.
        /// </summary>
        private void InitHeroEffect(int heroId)
        {
            if (m_npcEffectMap.contains(heroId))
            {
                RefreshEffectTrans(m_npcEffectMap.get(heroId), m_npcEntityArray[heroId].transform);
                return;
            }

            LoadControl.loadOne(GGlobal.wardrobe_buy_effect,
                () =>
                {
                    var tempEffGo = GameObject.Instantiate(
                        LoadControl.getResource(GGlobal.wardrobe_buy_effect) as GameObject,
                        m_npcEntityArray[heroId].transform.parent);
                    RefreshEffectTrans(tempEffGo, m_npcEntityArray[heroId].transform);
                    
                    m_npcEffectMap.put(heroId, tempEffGo);
                });
        }

        /// <summary>
        /// Copies the entity's local scale, position and rotation so the effect overlays it. The
        /// effect is left inactive until PlayNpcEffect.
        /// </summary>
        private void RefreshEffectTrans(GameObject effGo, Transform npcTran)
        {
            effGo.transform.localScale = npcTran.localScale;
            effGo.transform.localPosition = npcTran.localPosition;
            effGo.transform.localRotation = npcTran.localRotation;
            effGo.SetActive(false);
            effGo.name = "skinEff";
        }
        
        private void PlayNpcEffect(int npcId)
        {
            var tempEffGo = m_npcEffectMap.get(npcId);
            if (tempEffGo == null)
            {
                return;
            }
            // Turning the effect off and then on restarts it even if it is already active.
            tempEffGo.gameObject.SetActive(false);
            tempEffGo.gameObject.SetActive(true);
        }
        
        /// <summary>
        /// Hides the effect of each hero that has an entity. A hero with no effect yet is skipped.
        /// </summary>
        private void ResetNpcEffect()
        {
            if (m_npcEntityArray.contains(1))
            {
                var tempEffGo = m_npcEffectMap.get(1);
                if (tempEffGo != null)
                {
                    tempEffGo.gameObject.SetActive(false);
                }
            }
            if (m_npcEntityArray.contains(2))
            {
                var tempEffGo = m_npcEffectMap.get(2);
                if (tempEffGo == null)
                {
                    return;
                }
                tempEffGo.gameObject.SetActive(false);
            }
        }

        private void ResetNpcSkins()
        {
            ResetNpcSkin(_mainUI.GetEnterSkin(WardrobeRoleId.girl), WardrobeRoleId.girl);
            ResetNpcSkin(_mainUI.GetEnterSkin(WardrobeRoleId.boy), WardrobeRoleId.boy);
        }

        /// <summary>
        /// Reveals the new outfit only for heroes that have an entity and a new skin, playing the
        /// effect first and then redressing them.
        /// </summary>
        private void PutOnSkins()
        {
            if (m_npcEntityArray.contains(WardrobeRoleId.girl) && _girlNewSkin)
            {
                PlayNpcEffect(WardrobeRoleId.girl);
                SetWardrobe(WardrobeRoleId.girl);
            }
			
            if (m_npcEntityArray.contains(WardrobeRoleId.boy) && _boyNewSkin)
            {
                PlayNpcEffect(WardrobeRoleId.boy);
                SetWardrobe(WardrobeRoleId.boy);
            }
        }

        /// <summary>
        /// A null or empty list skips redressing, but LoadSkin still runs. A hero without an entity
        /// is ignored.
        /// </summary>
        private void ResetNpcSkin(IntList npcSkinIds,int npcId)
        {
            if (!m_npcEntityArray.contains(npcId))
            {
                return;
            }
            if (npcSkinIds != null && npcSkinIds.Count > 0)
            {
                npcSkinIds.forEach((int wardrobeId) =>
                {
                    m_npcEntityArray[npcId].SetWardrobeId(wardrobeId, true);
                });
            }
            m_npcEntityArray[npcId].LoadSkin();
        }
        
        private void ClearTimer()
        {
            if (timerId > 0)
            {
                _mainUI.ClearEndViewCoolDown(timerId);
                timerId = -1;
            }
        }

        /// <summary>
        /// Puts the panels back at their starting positions, hides effects and stops any countdown.
        /// </summary>
        public void Exit()
        {
            ResetTweenPos();
            ResetNpcEffect();
            ClearTimer();
        }
    }
}
