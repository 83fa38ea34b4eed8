/*
 * Shows a clickable cost tip above an adventure building item. The tip displays the item's
 * currency cost, tints it by whether the player can afford it, and clears the item when pressed.
 * Assigning BuildEntity fills the tip, and RefreshCurrency repeats the same affordability check
 * whenever the current adventure currency changes. ShowTip and HideTip share showState, so only
 * the latest of the two delayed requests animates the bg panel. CheckTransparent dims earlier
 * siblings that overlap this tip. Init must run before BuildEntity is set, because the setter uses
 * the text, images and button that Init looks up.
 */
using DG.Tweening;
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class AdventureTipsData : SceneTipsData
{
    private AdventureItemEntity _buildEntity;
    private Text _energyText;
    private ImageLoader _energyImage;
    private ImageLoader _typeImage;
    private UIButton _button;
    private DoTweenRotation _tween;
    private Transform _bg;
    /// <summary>
    /// Set to 1 by ShowTip and 2 by HideTip; each delayed callback acts only if the state still
    /// matches the request that scheduled it.
    /// </summary>
    private int showState;

    public AdventureItemEntity BuildEntity
    {
        get { return _buildEntity; }
        set
        {
            // A null assignment is ignored, so the previous entity and display stay in place.
            if (value != null)
            {
                var entity = value;
                _buildEntity = entity;
                var itemCfg = GAdventureItemConfig.getG(entity.itemID);
                if (_energyText != null && _energyText.gameObject != null)
                {
                    _energyText.text = string.Format("{0}", itemCfg.costCurrency);
                    // If the player can afford the item, the text turns brown and the rotation
                    // tween runs. Otherwise the text turns red, the tween stops and the button
                    // returns to no rotation, so it does not stay tilted mid-swing.
                    if (HGameC.player.role.hasCurrency(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.currencyId, itemCfg.costCurrency))
                    {
                        // The channels are given on a 0–255 scale and divided by 255, which gives
                        // about (0.64, 0.27, 0.13, 1).
                        _energyText.color = new Color(163, 69, 32, 255) / 255;
                        if(_tween != null)
                        {
                            _tween.enabled = true;
                        }
                    }
                    else
                    {
                        _energyText.color = Color.red;
                        _button.transform.localRotation = Quaternion.identity;
                        if (_tween != null)
                        {
                            _tween.enabled = false;
                        }
                    }
                }

                if (_energyImage != null && _energyImage.gameObject != null && Singleton<AdventureControl>.Instance.IsInAdventure)
                {
                    // The currency icon takes three lookups: the item config's functionId gives
                    // the adventure main config, its currencyId gives the currency config, and
                    // that config's bindItemID gives the item whose icon is loaded.
                    var mainCfg = GAdventureMainConfig.getG(itemCfg.functionId);
                    var currencyCfg = CurrencyConfig.get(mainCfg.currencyId);
                    var currencyItemCfg = GItemConfig.getG(currencyCfg.bindItemID);
                    _energyImage.load(currencyItemCfg.icon);
                }

                if (_typeImage != null && _typeImage.gameObject != null && Singleton<AdventureControl>.Instance.IsInAdventure)
                {
                    var mainCfg = GAdventureMainConfig.getG(itemCfg.functionId);
                    // adventrueBuildItemType counts from 1, so type 1 reads itemTypeIcon[0]. A
                    // type beyond the array's length leaves the previous icon in place.
                    if (itemCfg.adventrueBuildItemType - 1 < mainCfg.itemTypeIcon.Length)
                    {
                        var icon = mainCfg.itemTypeIcon[itemCfg.adventrueBuildItemType - 1];
                        _typeImage.load(icon);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handle of the player's AddCurrency listener; -1 means no listener is registered.
    /// </summary>
    private int _timeIndex = -1;
    string[] typeIcon = new string[]
    {
        "uiTexture/adventure/icon_202.png"
    };

    /// <summary>
    /// Makes the whole tip a button, caches the tween on the button's transform and the cost text
    /// and icons under bg, and starts with bg hidden so ShowTip can grow it in.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        _button = new UIButton();
        _button.init(this.transform.gameObject);
        _button.click = new Action(this.OnClickItem);
        _tween = _button.transform.GetComponent<DoTweenRotation>();
        _bg = transform.Find("bg");
        _energyText = _bg.Find("align").Find("Text_buildingItem_energy").GetComponent<Text>();
        _energyImage = _bg.Find("align").Find("Image_buildingItem_energy").GetComponent<ImageLoader>();
        _typeImage = _bg.Find("Image_buildingItem_type").GetComponent<ImageLoader>();
        _bg.gameObject.SetActive(false);
    }

    public override void Awake()
    {
        base.Awake();
        // Registers the currency listener only while no handle is held; Clear sets the handle back
        // to -1 so the next Awake registers again.
        if (_timeIndex < 0)
        {
            _timeIndex = HGameC.player.addListener((int)PlayerEvent.AddCurrency, RefreshCurrency);
        }

        if (_bg != null && _bg.gameObject != null)
        {
            // bg is hidden on every Awake, so the tip starts collapsed until ShowTip runs.
            _bg.gameObject.SetActive(false);
        }
    }

    public override void Clear()
    {
        base.Clear();
        if (_timeIndex > 0)
        {
            HGameC.player.removeListener((int)PlayerEvent.AddCurrency, _timeIndex);
            _timeIndex = -1;
        }
    }

    void RefreshCurrency(object args)
    {
        // args carries the id of the currency that changed; changes to other currencies, or any
        // change outside an adventure, are ignored. BuildEntity must already be set, because its
        // itemID is read below.
        var index = (int)args;
        if (!Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        if (index != Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.currencyId)
        {
            return;
        }
        if (_energyText != null && _energyText.gameObject != null)
        {
            var itemCfg = GAdventureItemConfig.getG(BuildEntity.itemID);
            _energyText.text = string.Format("{0}", itemCfg.costCurrency);
            if (HGameC.player.role.hasCurrency(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.currencyId, itemCfg.costCurrency))
            {
                _energyText.color = new Color(163, 69, 32, 255) / 255;
                if (_tween != null)
                {
                    _tween.enabled = true;
                }
            }
            else
            {
                _energyText.color = Color.red;
                _button.transform.localRotation = Quaternion.identity;
                if (_tween != null)
                {
                    _tween.enabled = false;
                }
            }
        }

        if (_energyImage != null && _energyImage.gameObject != null && Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            var itemCfg = GAdventureItemConfig.getG(BuildEntity.itemID);
            var mainCfg = GAdventureMainConfig.getG(itemCfg.functionId);
            var currencyCfg = CurrencyConfig.get(mainCfg.currencyId);
            var currencyItemCfg = GItemConfig.getG(currencyCfg.bindItemID);
            _energyImage.load(currencyItemCfg.icon);
        }
    }

    public void RefreshPos(Vector3 offset)
    {
        // Places the tip half a unit above the given offset; for example, (0, 1, 0) gives a world
        // offset of (0, 1.5, 0).
        this.worldOffsetPosition = offset + Vector3.up * 0.5f;
    }

    void OnClickItem()
    {
        // Pressing the tip asks the adventure control to clear this tip's building item.
        Singleton<AdventureControl>.Instance.ClearBuildingItem(BuildEntity);
    }

    //引导
    public void ShowTip()
    {
        if (this.transform != null)
        {
            // Marks a pending show and activates the tip at once; only the bg animation waits for
            // the timeout, for the reason noted above.
            showState = 1;
            this.transform.gameObject.SetActive(true);
            //进入场景立刻设置图标文本透明缩放会有问题
            TimeDriver.instance.setTimeOut(() =>
            {
                // If HideTip runs before this fires, it sets showState to 2 and this show is
                // dropped.
                if (showState != 1)
                {
                    return;
                }
                if (this.transform == null)
                {
                    return;
                }
                if (_bg.transform == null)
                {
                    return;
                }

                GameObject bgObj = _bg.gameObject;
                // If bg is already open, only the building highlight is reapplied. Otherwise bg
                // grows from zero to full scale over 0.4, and the highlight is shown when that
                // finishes.
                if(bgObj.activeSelf)
                {
                    BuildEntity?.ShowHighLight();
                    return;
                }
                Transform bgTran = bgObj.transform;
                bgObj.SetActive(true);
                bgTran.localScale = Vector3.zero;
                bgTran.DOScale(Vector3.one, 0.4f).OnComplete(delegate {  BuildEntity?.ShowHighLight();});
            }, 100);
        }
    }

    //引导
    public void HideTip()
    {
        if (this.transform != null)
        {
            // Unlike ShowTip, this leaves the tip object active until the shrink completes, so bg
            // can animate out.
            showState = 2;
            TimeDriver.instance.setTimeOut(() =>
            {
                if (showState != 2)
                {
                    return;
                }
                if (this.transform == null)
                {
                    return;
                }
                if (_bg.transform == null)
                {
                    return;
                }

                GameObject bgObj = _bg.gameObject;
                // If bg is already closed, only the highlight is removed. Otherwise bg shrinks to
                // zero over 0.4, then bg and the whole tip are deactivated and the highlight
                // removed; that completion does not recheck showState.
                if (!bgObj.activeSelf)
                {
                    BuildEntity?.HideHighLight();
                    return;
                }
                bgObj.transform.DOScale(Vector3.zero, 0.4f).OnComplete(delegate
                {
                    bgObj.SetActive(false);
                    this.transform.gameObject.SetActive(false);
                    BuildEntity?.HideHighLight();
                });
            }, 100);
        }
    }

    public void SetUpLayer()
    {
        if (this.transform != null)
        {
            // Moving to the first sibling draws this tip beneath the later siblings in the same
            // parent.
            this.transform.SetAsFirstSibling();
        }
    }

    public void CheckTransparent()
    {
        // Hidden tips, and tips that are being hidden, neither dim others nor reset their own
        // alpha.
        if (!this.transform.gameObject.activeSelf) return;
        if (showState == 2) return;
        var childCount = parent.childCount;
        // Resets its own alpha to 1 first, so a tip dimmed by an earlier call recovers when its
        // own check runs.
        this.transform.GetComponent<CanvasGroup>().alpha = 1;
        // Only siblings before this tip are examined; the loop stops on reaching this transform
        // and never reaches the parent's last child. Each examined sibling needs a RectTransform
        // and a CanvasGroup.
        for (int i = 0; i < childCount - 1; i++)
        {
            var child = parent.GetChild(i);
            if (child == this.transform) break;
            if (child.gameObject.activeSelf)
            {
                var childPos = child.GetComponent<RectTransform>().anchoredPosition;
                var myPos = this.transform.GetComponent<RectTransform>().anchoredPosition;
                // The threshold is in anchoredPosition units: a sibling at (0, 0) and this tip at
                // (60, 80) are 100 apart, which is under 110, so the sibling drops to half alpha.
                if (Vector2.Distance(childPos, myPos) < 110)
                {
                    child.GetComponent<CanvasGroup>().alpha = 0.5f;
                }
            }
        }
    }
}
