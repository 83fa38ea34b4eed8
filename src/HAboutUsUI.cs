/*
 * Shows one of two scroll views, chosen by the first show argument. Value 0 fills the about panel
 * with localized title, caller name and content; value 1 puts the string from the second show
 * argument into the photo text. On each entry the about panel goes back to its origin. After a
 * 2000 delay given to setTimeOut, a linear DOTween moves the panel up to local Y 3900 over
 * EditorHelper.Ins.scrollTime, and clicking the about scroll kills that tween. A dirty-vertices
 * callback on the content text keeps the panel 500 taller than the content.
 */
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card.Node.Tripeaks;
using UnityEngine;

public class HAboutUsUI : HGameUIBase
{
    private UIModel_aboutUsUI _model;
    public HPlayer hme = HGameC.player;

    private Tween scrollTween = null;
    private UnityEngine.Events.UnityAction aboutDirtyCallback = null;
	
	protected override UIModel createModel(){
		return this._model = new UIModel_aboutUsUI();
	}
	
	protected override void registLogics() {
		base.registLogics();
    }

	protected override void init() {
		base.init();
        _model.Button_close.click = this.hide;
    }
    protected override void dispose()
    {
        base.dispose();
    }
    protected override void onEnter()
    {
        base.onEnter();
        // _showArgs[0] must be a boxed int; any value other than 0 or 1 hides both scrolls and
        // fills neither.
        var type = (int)_showArgs[0];
        _model.about_scroll.setActive(type == 0);
        _model.photo_scroll.setActive(type == 1);
        SetAbout(type);
        SetPhoto(type);
        _model.about_panel.transform.localPosition = new Vector3(0, 0, 0);
        setTimeOut(() =>
        {
            // The earlier tween is killed before the new one is stored, so two tweens never move
            // the panel at once, even when the view is reopened within the delay.
            scrollTween?.Kill();
            scrollTween = _model.about_panel.transform.DOLocalMoveY(3900f, EditorHelper.Ins.scrollTime).SetEase(Ease.Linear);
        }, 2000);
        _model.about_scroll.click = OnSrollClick;
        
    }

    private void OnSrollClick()
    {
        scrollTween?.Kill();
    }
    private void SetAbout(int type) {
        if (type != 0) return;
        _model.about_title.setString(GTextEnum.Aboutus_title);
        _model.about_name.setString(GTextEnum.Aboutus_call);
        var text = BaseC.logic.replaceText(20, GTextEnum.Aboutus_content, (object)null);
        _model.about_content.setString(text);
        _model.about_panel.transform.localPosition = new Vector3(0, 0, 0);
        // The previous lambda is unregistered before it is replaced, so repeated entries don't
        // stack callbacks on the same text.
        _model.about_content.text.UnregisterDirtyVerticesCallback(aboutDirtyCallback);
        aboutDirtyCallback = () => {
            TimeDriver.instance.callLater(() => {
                // Width is kept and height becomes content height plus 500; e.g. content 1200 tall
                // gives a panel 1700 tall.
                var x = _model.about_panel.transform.sizeDelta.x;
                _model.about_panel.transform.sizeDelta = new Vector2(x, _model.about_content.transform.sizeDelta.y + 500);
            });          
        };
        _model.about_content.text.RegisterDirtyVerticesCallback(aboutDirtyCallback);
    }

    private void SetPhoto(int type)
    {
        if (type != 1)
            return;
        string path = (string)_showArgs[1];
        _model.photo_txt.setString(path);
        // The text is resized only when preferred height plus 100 exceeds 800; e.g. 750 gives 850
        // and resizes, while 650 gives 750 and leaves the size as is.
        var y = _model.photo_txt.text.preferredHeight + 100;
        if (y > 800)
        {
            var x = _model.photo_txt.transform.sizeDelta.x;
            _model.photo_txt.transform.sizeDelta = new Vector2(x, y);
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
    
    protected override void onResize()
    {
        base.onResize();
    }
}
