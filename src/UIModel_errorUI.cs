/// <summary>
/// 这个是自动生成的，不要直接修改这里
/// </summary>
public class UIModel_errorUI : ShineEngine.UIModel
{
	/// <summary>
	/// All four fields stay null until init assigns them.
	/// </summary>
	public ShineEngine.UIButton bg_Button_close;
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIText Text_word;
	public ShineEngine.UIButton Button_reconnect;

	/// <summary>
	/// Binds the four exported elements in order, indices 0 through 3, so the exports array on obj
	/// needs at least four entries. bg_Button_close and Button_reconnect are buttons, while
	/// Text_title and Text_word are text wrappers.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		bg_Button_close=new ShineEngine.UIButton();
		bg_Button_close.name="bg_Button_close";
		bg_Button_close.init(exports[0].obj);
		registChild(bg_Button_close);
		
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[1].obj);
		registChild(Text_title);
		
		Text_word=new ShineEngine.UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[2].obj);
		registChild(Text_word);
		
		Button_reconnect=new ShineEngine.UIButton();
		Button_reconnect.name="Button_reconnect";
		Button_reconnect.init(exports[3].obj);
		registChild(Button_reconnect);
	}
}
