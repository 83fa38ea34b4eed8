/*
 * Shows a full-screen mask whose background is the blurBg image from the current personal
 * adventure room config, loaded in onEnter. After a frame has rendered, it reads a centred region
 * of the screen and then calls a callback. showPersonalMask stores the callback. If the window is
 * hidden it only calls show(). If the window is already showing, it starts the capture coroutine
 * through a MonoBehaviour found on the model's transform. dispose clears the callback.
 */
using UnityEngine;

public class HPersonalAdventureMaskUI: HGameUIBase
{
    public HPlayer hme=HGameC.player;
    
    UIModel_personalAdventureMaskUI _model;

    /// <summary>
    /// Set by showPersonalMask and invoked at the end of getScreenTexture; each call replaces the
    /// previous callback.
    /// </summary>
    System.Action _maskCallback;

    protected override ShineEngine.UIModel createModel()
    {
        return _model=new UIModel_personalAdventureMaskUI();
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

        _maskCallback = null;
    }

    public void showPersonalMask(System.Action maskCallback)
    {
        _maskCallback = maskCallback;

        // On a first call only show() runs; the capture coroutine starts only when the window is
        // already showing.
        if (!isShow)
        {
            show();
        }
        else
        {
            StartCoroutine(getScreenTexture());
        }
    }

    protected override void onEnter()
    {
        base.onEnter();

        showBg();
    }

    private void showBg()
    {
        // With no room config set, the mask keeps whatever image it had.
        if (Singleton<PersonalAdventureControl>.Instance.personalAdventureRoomConfig != null)
        {
            _model.bg_mask.load(Singleton<PersonalAdventureControl>.Instance.personalAdventureRoomConfig.blurBg);
        }
    }

    public void StartCoroutine(System.Collections.IEnumerator routine)  
    {
        // Coroutines need a MonoBehaviour host; if the model's transform has none, the routine is
        // dropped and the callback never runs.
        MonoBehaviour mono = _model.transform.GetComponent<MonoBehaviour>();
        
        if (mono == null) 
        {
            return;
        }  
        
        mono.StartCoroutine(routine);  
    }

    System.Collections.IEnumerator getScreenTexture()
    {
        // ReadPixels must run after rendering finishes, or it would read an incomplete frame.
        yield return new WaitForEndOfFrame();

        // The window may have been hidden during the wait; then nothing is read and the callback
        // is skipped.
        if (!isShow)
        {
            yield break;
        }

        float destHeight = 0;
        float destWidth = 0;
        Texture2D texture = null;
            // Fits a BASE_WIDTH:BASE_HEIGHT rectangle to the screen, using the full width on pads
            // and the full height otherwise.
            if (Tripeaks.Utils.MatchUtil.IsPad())
            {
                destHeight = Screen.width * TriPeaks.Global.ConstData.BASE_HEIGHT / TriPeaks.Global.ConstData.BASE_WIDTH;
                destWidth = Screen.width;
            }
            else
            {
                destHeight = Screen.height;
                destWidth = Screen.height * TriPeaks.Global.ConstData.BASE_WIDTH / TriPeaks.Global.ConstData.BASE_HEIGHT;
            }

        // The cast applies before the integer division, so the margins are truncated: a width of
        // 1201 and a destWidth of 1000 give edgeX 100.
        int edgeX = (int)(Screen.width - destWidth) / 2;
        int edgeY = (int)(Screen.height - destHeight) / 2;

        texture = new Texture2D((int)destWidth, (int)destHeight, TextureFormat.RGB24, true);
        texture.ReadPixels(new Rect(edgeX, edgeY, (int)destWidth, destHeight), 0, 0, false);
        texture.Apply();

        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        UnityEngine.Object.Destroy(sprite);
        UnityEngine.Object.Destroy(texture);
        
        if (_maskCallback != null)
        {
            _maskCallback();
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
    
    public override bool escHide()
    {
	    return false;
    }
}
