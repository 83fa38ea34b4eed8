/*
 * Wraps a video playback panel. init builds a background image, a playback object, a raw image, a
 * skip button and its text from exports 0 to 4, in that order.
 */
using ShineEngine;

/// <summary>
/// 视频播放(UIPart)
/// </summary>
public class UIElement_videoComponent : UIElement
{
	public UIImage videoBg;
	public UIObject videoplay;
	public UIRawImage videotex;
	public UIButton Button_skip;
	public UIText Text_skip;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		videoBg=new UIImage();
		videoBg.name="videoBg";
		videoBg.init(infos[0].obj);
		registChild(videoBg);
		
		videoplay=new UIObject();
		videoplay.name="videoplay";
		videoplay.init(infos[1].obj);
		registChild(videoplay);
		
		// videotex is wrapped as UIRawImage, not UIImage. Like every child, it is named before
		// init and registered only after its init has run.
		videotex=new UIRawImage();
		videotex.name="videotex";
		videotex.init(infos[2].obj);
		registChild(videotex);
		
		Button_skip=new UIButton();
		Button_skip.name="Button_skip";
		Button_skip.init(infos[3].obj);
		registChild(Button_skip);
		
		Text_skip=new UIText();
		Text_skip.name="Text_skip";
		Text_skip.init(infos[4].obj);
		registChild(Text_skip);
	}
}
