/*
 * Binds the settings screen's prefab to typed wrappers. After base.init, init reads the exports
 * list from the root's UIElementComponent. For each of thirteen positions it creates a wrapper,
 * names it, initializes it on that exported GameObject and registers it as a child. The public
 * fields are the handles other code uses to reach each exported object, so the field order here
 * must match the prefab's export order.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 设置界面(自动生成)
/// </summary>
public class UIModel_setInnerUI:UIModel
{
	public UIButton game_music_Button_sound;
	public UIButton game_sound_Button_sound;
	public UIButton Button_shock;
	public UIButton Button_help;
	public UIButton Button_email;
	public UIButton Button_end;
	public UIElement_cardItem cardItem;
	public UIText Text_version;
	/// <summary>
	/// Although named like a button, this field is a UIImage, and init wraps exports[8] as a
	/// UIImage too.
	/// </summary>
	public UIImage Button_close;
	public UIObject multiCoreRoot;
	public UIImageLoader Image_multiCore;
	public UIImage Image_bgMultiCore;
	public UIImage Image_bg;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// The exports list is indexed only by position and needs at least 13 entries (0 to 12);
		// reordering or removing an export in the prefab binds fields to the wrong objects.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		game_music_Button_sound=new UIButton();
		game_music_Button_sound.name="game_music_Button_sound";
		// Each block sets the name before init and calls registChild only after init, so a child
		// is registered already bound to its GameObject.
		game_music_Button_sound.init(exports[0].obj);
		registChild(game_music_Button_sound);
		game_sound_Button_sound=new UIButton();
		game_sound_Button_sound.name="game_sound_Button_sound";
		game_sound_Button_sound.init(exports[1].obj);
		registChild(game_sound_Button_sound);
		Button_shock=new UIButton();
		Button_shock.name="Button_shock";
		Button_shock.init(exports[2].obj);
		registChild(Button_shock);
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[3].obj);
		registChild(Button_help);
		Button_email=new UIButton();
		Button_email.name="Button_email";
		Button_email.init(exports[4].obj);
		registChild(Button_email);
		Button_end=new UIButton();
		Button_end.name="Button_end";
		Button_end.init(exports[5].obj);
		registChild(Button_end);
		cardItem=new UIElement_cardItem();
		cardItem.name="cardItem";
		cardItem.init(exports[6].obj);
		registChild(cardItem);
		Text_version=new UIText();
		Text_version.name="Text_version";
		Text_version.init(exports[7].obj);
		registChild(Text_version);
		Button_close=new UIImage();
		Button_close.name="Button_close";
		Button_close.init(exports[8].obj);
		registChild(Button_close);
		multiCoreRoot=new UIObject();
		multiCoreRoot.name="multiCoreRoot";
		multiCoreRoot.init(exports[9].obj);
		registChild(multiCoreRoot);
		Image_multiCore=new UIImageLoader();
		Image_multiCore.name="Image_multiCore";
		Image_multiCore.init(exports[10].obj);
		registChild(Image_multiCore);
		Image_bgMultiCore=new UIImage();
		Image_bgMultiCore.name="Image_bgMultiCore";
		Image_bgMultiCore.init(exports[11].obj);
		registChild(Image_bgMultiCore);
		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[12].obj);
		registChild(Image_bg);
	}
}
