/*
 * Binds the login screen's UI to typed wrapper fields. init reads the exports array from the root
 * object's UIElementComponent and walks it in a fixed order. Each exported object is wrapped in a
 * ShineEngine UI type, named after its field and registered as a child. A field's position in
 * exports is the only link between it and its scene object, so the export order on the GameObject
 * and the order in this code must agree.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_loginUI:UIModel
{
	/** 关闭 */
	public ShineEngine.UIButton bottom_Button;
	/** 存档 */
	public ShineEngine.UIButton bottom_Button_save;
	public ShineEngine.UIObject bottom;
	/** 版本文字 */
	public ShineEngine.UIText bottom_Text;
	public ShineEngine.UIObject set;
	public ShineEngine.UIButton set_Button_music;
	public ShineEngine.UIButton set_Button_gm;
	public ShineEngine.UIButton set_Button_sound;
	/** 打开设置 */
	public ShineEngine.UIButton set_set;
	public ShineEngine.UIObject set_open;
	/** 关闭 */
	public ShineEngine.UIButton Button_musicClose;
	/** 关闭 */
	public ShineEngine.UIButton Button_soundClose;
	
	/// <summary>
	/// Calls base.init first, then reads indices 0 through 11, so at least 12 exports must exist. A
	/// shorter array makes an indexed read throw IndexOutOfRangeException partway through, and
	/// every field after that point stays null.
	/// </summary>
	public override void init(GameObject obj)
	{
		//base
		base.init(obj);
		// The component is looked up once on the root transform. If it is missing, reading exports
		// fails before any field is bound.
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		bottom_Button=new ShineEngine.UIButton();
		bottom_Button.name="bottom_Button";
		bottom_Button.init(exports[0].obj);
		registChild(bottom_Button);
		
		bottom_Button_save=new ShineEngine.UIButton();
		bottom_Button_save.name="bottom_Button_save";
		bottom_Button_save.init(exports[1].obj);
		registChild(bottom_Button_save);
		
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";
		bottom.init(exports[2].obj);
		registChild(bottom);
		
		bottom_Text=new ShineEngine.UIText();
		bottom_Text.name="bottom_Text";
		bottom_Text.init(exports[3].obj);
		registChild(bottom_Text);
		
		set=new ShineEngine.UIObject();
		set.name="set";
		set.init(exports[4].obj);
		registChild(set);
		
		set_Button_music=new ShineEngine.UIButton();
		set_Button_music.name="set_Button_music";
		set_Button_music.init(exports[5].obj);
		registChild(set_Button_music);
		
		set_Button_gm=new ShineEngine.UIButton();
		set_Button_gm.name="set_Button_gm";
		set_Button_gm.init(exports[6].obj);
		registChild(set_Button_gm);
		
		set_Button_sound=new ShineEngine.UIButton();
		set_Button_sound.name="set_Button_sound";
		set_Button_sound.init(exports[7].obj);
		registChild(set_Button_sound);
		
		set_set=new ShineEngine.UIButton();
		set_set.name="set_set";
		set_set.init(exports[8].obj);
		registChild(set_set);
		
		set_open=new ShineEngine.UIObject();
		set_open.name="set_open";
		set_open.init(exports[9].obj);
		registChild(set_open);
		
		Button_musicClose=new ShineEngine.UIButton();
		Button_musicClose.name="Button_musicClose";
		Button_musicClose.init(exports[10].obj);
		registChild(Button_musicClose);
		
		Button_soundClose=new ShineEngine.UIButton();
		Button_soundClose.name="Button_soundClose";
		Button_soundClose.init(exports[11].obj);
		registChild(Button_soundClose);
	}
}
