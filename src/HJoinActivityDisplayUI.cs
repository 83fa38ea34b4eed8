/*
 * Shows a gift reveal from icon paths. Each icon is created at the centre of the gift root and
 * grows in turn over a dimmed background. It then flies to its matching gift position while the
 * background fades out. onEnter takes the positions, icons and two optional callbacks from the
 * show arguments, and RefreshUI both builds the icons and schedules all tweens on one DOTween
 * sequence. On completion the icons are hidden, an effect plays at each icon's position and the
 * gift callback runs. After a delay the effects are removed, the hide callback runs and the panel
 * hides.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using EngineCore;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HJoinActivityDisplayUI: HGameUIBase
{
    public HPlayer hme = HGameC.player;

    List<Vector3> _giftPositions = new List<Vector3>();
    List<String> _giftIcons = new List<String>();
    List<ImageLoader> _imageLoaders = new List<ImageLoader>();

    UIModel_joinActivityDisplayUI _model;
    Action _giftShowAction;
    Action _hideAction;
    Sequence _sequence;
    protected override UIModel createModel()
    {
	    return _model =new UIModel_joinActivityDisplayUI();
    }

    protected override void registLogics()
    {
	    base.registLogics();
    }
    float _maskAlpha;
    protected override void init()
    {
	    base.init();
	    _maskAlpha = _model.Image_Bg.image.color.a;
    }

    protected override void dispose()
    {
	    base.dispose();
    }

    protected override void onEnter()
    {
	    base.onEnter();
	    // Positions and icons are required; the gift-show and hide callbacks in the third and
	    // fourth slots are optional.
	    if (_showArgs.Length < 2)
	    {
		    hide();
		    return;
	    }

	    _giftPositions = (List<Vector3>)_showArgs[0];
	    _giftIcons = (List<String>)_showArgs[1];
	    _giftShowAction = _showArgs.Length > 2 ? (Action)_showArgs[2] : null;
	    _hideAction = _showArgs.Length > 3 ? (Action)_showArgs[3] : null;
	    RefreshUI() ;
    }

    protected override void onExit()
    {
	    base.onExit();
	    // Stops the animation so its completion cannot fire after exit, then destroys the icon
	    // objects made by RefreshUI.
	    _sequence?.Kill();
	    ClearGiftLoaders();
    }

    void RefreshUI()
    {
        _model.Image_Bg.setAlpha(0);
        DOTween.To(() => { return 0f; }, x => { _model.Image_Bg.setAlpha(x); }, _maskAlpha, 0.3f);
        ClearGiftRoot();
        for (int i = 0; i < _giftIcons.Count; i++)
        {
            string icon = _giftIcons[i];
            // Each icon gets a fresh object with an Image and an ImageLoader. It starts at zero
            // scale at the root's centre and is tracked in _imageLoaders for the tweens and the
            // cleanup.
            var go = new GameObject();
            GameObjectUtil.GetOrAddComponent<Image>(go);
            ImageLoader loader = GameObjectUtil.GetOrAddComponent<ImageLoader>(go);
            GViewUtils.SetImageItem(loader, 120f);
            loader.load(icon);
            go.transform.SetParent(_model.giftRoot.transform);
            go.transform.localScale = Vector3.zero;
            go.transform.localPosition = Vector3.zero;

            _imageLoaders.Add(loader);
        }

        var sequence = _sequence = DOTween.Sequence();
        sequence.Append(DOTween.To(() => { return 0f; }, x => { _model.Image_Bg.setAlpha(x); }, _maskAlpha, 0.3f));
        // Icons start growing 0.2 apart after the 0.3 fade-in. Example with 3 icons: they start at
        // 0.3, 0.5 and 0.7, timePoint reaches 0.9, and the fly-out begins at 1.2, when the last
        // 0.5 grow ends.
        float timePoint = 0.3f;
        for (int i = 0; i < _imageLoaders.Count; i++)
        {

            var loader = _imageLoaders[i];
            var model = loader.gameObject;
            sequence.Insert(timePoint, model.transform.DOScale(2, 0.5f));
            timePoint += 0.2f;
        }

        timePoint += 0.3f;
        sequence.Insert(timePoint, DOTween.To(() => { return _maskAlpha; }, x => { _model.Image_Bg.setAlpha(x); }, 0, 0.3f));
        for (int i = 0; i < _imageLoaders.Count; i++)
        {

            var loader = _imageLoaders[i];
            var model = loader.gameObject;
            // Icon i flies to _giftPositions[i], so positions need at least as many entries as
            // there are icons.
            var pos = _giftPositions[i];
            sequence.Insert(timePoint, model.transform.DOMove(pos, 0.3f));
            sequence.Insert(timePoint, model.transform.DOScale(1, 0.3f));

        }

        sequence.onComplete += (() =>
        {
            List<GameObject> effects = new List<GameObject>();
            for (int i = 0; i < _imageLoaders.Count; i++)
            {
                // Each flown icon is hidden and replaced by an effect at the same position.
                _imageLoaders[i].gameObject.SetActive(false);
                Vector3 position = _giftPositions[i];
                GameObject effect = UnityEngine.GameObject.Instantiate(_model.FX_ui_jiesuo.gameObject, _model.transform);
                effect.transform.position = position;
                effect.transform.localScale = Vector3.one;
                effect.SetActive(true);
                effects.Add(effect);
            }
            _giftShowAction?.Invoke();
            _giftShowAction = null;

            setTimeOut(() =>
            {
                for (int i = 0; i < effects.Count; i++)
                {
                    GameObject.Destroy(effects[i].gameObject);
                }

                effects = null;
                _hideAction?.Invoke();
                _hideAction = null;
                hide();
            }, 500);
        });
    }



    void ClearGiftRoot()
    {
        int i = _model.giftRoot.transform.childCount - 1;
        for (; i >= 0; i--)
        {
            GameObject.Destroy(_model.giftRoot.transform.GetChild(i).gameObject);
        }
    }

    void ClearGiftLoaders()
    {
        for (int i = 0; i < _imageLoaders.Count; i++)
        {
            GameObject.Destroy(_imageLoaders[i].gameObject);
        }
        // Cleared so the next enter starts with no stale loaders.
        _imageLoaders.Clear();
    }
}
