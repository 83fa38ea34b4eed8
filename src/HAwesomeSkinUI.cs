/*
 * Shows a reward popup for a newly obtained skin or item: onEnter reads a type and an id from the
 * show arguments, picks one display branch per type and sets the caption text. Type 5 runs a
 * delayed unlock animation through PlayUnlock, which keeps the receive button hidden until the
 * fade-out finishes. OnClose sends event 401 with the type and id, then hides only once canClick
 * has been set by the one-second timer. onExit cancels any pending unlock timer, so a hidden popup
 * never runs the animation callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HAwesomeSkinUI : HGameUIBase
{
    private UIModel_awesomeSkinUI _model;
    private bool canClick;
	int type;
	int skinId;
    /// <summary>
    /// Handle of the pending PlayUnlock timer; -1 means no timer is scheduled.
    /// </summary>
    private int animTag = -1;
    public HPlayer hme = HGameC.player;

	public HAwesomeSkinUI()
	{}

    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_awesomeSkinUI();
    }

    protected override void registLogics()
    {
        
    }

    protected override void init() 
    {
        base.init();
        _model.Button_receive.click = OnClose;
    }

    protected override void onEnter()
    {
        canClick = false;
        base.onEnter();
        // Turning the title off and back on makes its enable logic run again on each show, not
        // only on the first.
        _model.title.setActive(false);
        _model.title.setActive(true);
        GMainC.audio.playSoundByID(4, true);
        // For the first 1000 ms, clicks on the receive button still send the event but do not hide
        // the popup.
        setTimeOut(() =>
        {
            canClick = true;
        }, 1000);

        _model.Button_receive.setTextString(GTextEnum.Receive);

        // Any non-empty argument list must hold at least two entries, type then id, or the second
        // read fails.
        if (_showArgs.Length != 0)
        {
            type = (int) _showArgs[0];
            skinId = (int) _showArgs[1];

            // An id of 0 means there is nothing to show, so the popup hides at once and sends no
            // event.
            if (skinId == 0)
            {
                hide();
                return;
            }


            var fuck = string.Empty;
            var skinConfig = GRoleSkinConfig.getG(type, skinId);

            _model.jianglilingqu.setActive(true);

            // The local caption is written here before the switch gives it a value, and written
            // again after the switch. A type outside 1 to 6 keeps this first value.
            _model.Text_get.setString(fuck);
            _model.Text_detail.setActive(false);
            // Scale is reset on every show because the card branch enlarges it to 1.3 and the view
            // is reused.
            _model.Image_item.transform.localScale = Vector3.one;

            switch (type)
            {
                case 3:
                case 4:
                    fuck = GTextEnum.To_get_card;
                    _model.head.setActive(false);

                    _model.Image_item.setActive(true);
                    // The fixed 200x304 size is applied only after the icon finishes loading, so
                    // the loaded sprite's size does not override it.
                    _model.Image_item.setOverFunc(() =>
                    {
	                    _model.Image_item.transform.sizeDelta = new Vector2(200f, 304f);
                    });
                    _model.Image_item.load(skinConfig.iconPath);
                    _model.card.gameObject.SetActive(false);
                    _model.Text_num.gameObject.SetActive(false);
                    _model.Image_prop.gameObject.SetActive(false);
                    _model.Image_item.transform.localScale = Vector3.one * 1.3f;
                    break;
                case 1:
                    fuck = GTextEnum.To_get_portrait;
                    _model.head.setActive(true);
                    _model.Image_item.setActive(false);
                    _model.head_Image_head.load(skinConfig.iconPath);
                    _model.card.gameObject.SetActive(false);
                    _model.Text_num.gameObject.SetActive(false);
                    _model.Image_prop.gameObject.SetActive(false);
                    break;
                case 2:
                    fuck = GTextEnum.To_get_frame;
                    _model.head.setActive(false);
                    _model.jianglilingqu.setActive(false);
                    _model.Image_item.setActive(true);
                    // Frames keep the loaded sprite's own pixel size.
                    _model.Image_item.setOverFunc(() =>
                    {
                        _model.Image_item.image.SetNativeSize();
                    });
                    _model.Image_item.load(skinConfig.iconPath);
                    _model.card.gameObject.SetActive(false);
                    _model.Text_num.gameObject.SetActive(false);
                    _model.Image_prop.gameObject.SetActive(false);
                    break;
                case 5:
                    fuck = GTextEnum.Unlocktheitem;
                    _model.head.setActive(false);
                    _model.Text_detail.setString(GTextEnum.Unlockdescription);
                    var itemConfig = GItemConfig.getG(skinId);
                    _model.card.setActive(true);
                    _model.card_Image_card.load(itemConfig.iconBig);
                    _model.card_Text.setString("Lv " + itemConfig.limitGameLevel);
                    _model.Text_num.setString("x" + itemConfig.unlockRewardNum);
                    _model.Text_num.gameObject.SetActive(true);
                    _model.Image_item.setActive(false);
                    _model.Image_prop.gameObject.SetActive(false);
                    _model.card_Text.setActive(true);
                    _model.card_Image_card.setActive(true);
                    _model.card_BlackCard.setActive(true);
                    _model.card_ImageLock.setActive(true);
                    _model.jianglilingqu.setActive(false);
                    _model.texiao.setActive(false);
                    _model.Text_num.setActive(false);
                    // The receive button, reward count and effects stay hidden until PlayUnlock's
                    // completion callback shows them again.
                    _model.Button_receive.setActive(false);
                    PlayUnlock();
                    break;
                case 6:
                    fuck = GTextEnum.Unlocktheitem;
                    _model.head.setActive(false);
                    _model.Text_detail.setString(GTextEnum.Unlockdescription);
                    var itemConfigProp = GItemConfig.getG(skinId);
                    _model.Image_prop.load(itemConfigProp.icon);
                    _model.Text_num.setString("x" + itemConfigProp.unlockRewardNum);
                    _model.Text_num.gameObject.SetActive(true);
                    _model.jianglilingqu.setActive(true);
                    _model.Image_item.setActive(false);
                    _model.card.gameObject.SetActive(false);
                    _model.Image_prop.gameObject.SetActive(true);
                    break;
            }

            _model.Text_get.setString(fuck);
        }
        else
        {
            skinId = 0;
            canClick = true;
            OnClose();
        }
    }

    private void PlayUnlock()
    {
        // A timer still pending from an earlier show is cancelled, so only one unlock sequence
        // runs.
        if (animTag != -1)
        {
            clearTimeOut(animTag);
        }
        animTag = setTimeOut(() =>
        {
            _model.card_ImageLock.transform.DOScale(1f, 0.8f);
            _model.card_Text.transform.DOScale(2, 0.8f);
            _model.card_Text.text.DOColor(new Color(1, 1, 1, 0), 1.2f);
            _model.card_ImageLock.image.DOFade(0, 1.2f);
            // The black card fade is one of the two longest tweens at 1.2 s, so its completion is
            // used as the end of the sequence. It restores the lock, text and card to their
            // starting color and scale so the next show begins from the same state, then reveals
            // the reward and the button.
            _model.card_BlackCard.image.DOColor(Color.clear, 1.2f).onComplete = () =>
            {
                _model.card_Text.setActive(false);
                _model.card_Text.text.color = Color.white;
                _model.card_Text.transform.localScale = Vector3.one;
                _model.card_ImageLock.setActive(false);
                _model.card_ImageLock.image.color = Color.white;
                _model.card_ImageLock.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
                _model.card_BlackCard.setActive(false);
                _model.card_BlackCard.image.color = new Color(0, 0, 0, 0.29f);
                _model.jianglilingqu.setActive(true);
                _model.texiao.setActive(true);
                _model.Text_num.setActive(true);
                _model.Button_receive.setActive(true);
            };
        }, 500);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    private void OnClose()
    {
        // The event is sent before the click gate is checked, so a press inside the first second
        // can send it more than once.
        if (skinId != 0)
        {//弹出的有皮肤数据时才派发获取到皮肤或者道具的通知
            me.dispatch(401, new[] {type, skinId});
        }
        if (!canClick)
        {
            return;
        }
        hide();
    }

    protected override void onExit()
    {
        base.onExit();
        if (animTag != -1)
        {
            clearTimeOut(animTag);
            animTag = -1;
        }
    }
    
    protected override void onResize()
    {
        base.onResize();
    }
}
