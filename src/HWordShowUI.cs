/*
 * Short overlay driven by show arguments. Argument 0 picks type 0, a text panel that fades in and
 * later fades out, or type 1, a language-dependent spine animation with an optional fading text
 * line. Both branches end by calling hide through timers or tween callbacks.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 世界观展示
/// </summary>
public class HWordShowUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;
    private UIModel_wordShowUI _model;

    protected override UIModel createModel()
    {
        return _model=new UIModel_wordShowUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Display time for type 0; the fade-out begins tag − 500 after entry.
        int tag = 1500;
        int type = (int)_showArgs[0];

        _model.word.setActive(type == 1);
        _model.root.setActive(type == 0);

        if (type == 0)
        {
            string str = (string)_showArgs[1];
            if (_showArgs.Length > 2)
            {
                tag = (int)_showArgs[2];
                // Values under 500 fall back to 1500, so tag is never below 500 past this point.
                if (tag < 500)
                {
                    tag = 1500;
                }
            }

            _model.content.setString(str);
            var groupAlpha = _model.root.gameObject.GetComponent<CanvasGroup>();
            groupAlpha.alpha = 0;
            DOTween.To(() => {return groupAlpha.alpha;}, x => { groupAlpha.alpha = x; }, 1, 0.5f);
            // Only a tag of exactly 500 lands here, which starts the fade-out at once alongside
            // the fade-in.
            if (tag <= 500)
            {
                DOTween.To(() => {return groupAlpha.alpha;}, x => { groupAlpha.alpha = x; }, 0, 0.5f).OnComplete(() =>
                {
                    hide();
                });
            }
            else
            {
                // Example: tag 1500 waits 1000, then fades out over 0.5 and hides.
                setTimeOut(() =>
                {
                    DOTween.To(() => {return groupAlpha.alpha;}, x => { groupAlpha.alpha = x; }, 0, 0.5f).OnComplete(() =>
                    {
                        hide();
                    });
                }, tag - 500);
            }
        }
        else
        {
            if (CommonSetting.languageType == 1)
            {
                _model.word.skeleton.AnimationState.SetAnimation(0,"zhongwen",false);   
            }
            else
            {
                _model.word.skeleton.AnimationState.SetAnimation(0,"yingwen",false);   
            }

            // Text passed as argument 1 appears 1000 after entry, and its fade effect closes 2000
            // later; exceptions from Close are swallowed.
            setTimeOut(() =>
            {
                if (_showArgs.Length > 1)
                {
                    string str = (string)_showArgs[1];
                    _model.Text.setString(str);
                    var fadeEffect =  _model.Text.transform.GetComponent<UIFadeEffect>();
                    fadeEffect.Open();
                    setTimeOut(() =>
                    {
                        try
                        {
                            fadeEffect.Close();
                        }
                        catch (System.Exception)
                        {
                        }
                    }, 2000);
                }
            }, 1000);
            
            // Closes at 6000 whether or not any text was shown.
            setTimeOut(() => 
            {
                hide();
            }, 6000);
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
