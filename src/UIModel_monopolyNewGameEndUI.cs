/*
 * Binds the game-end popup. init reads the root's UIElementComponent exports and wraps slots 0 to
 * 2 as the over text, the game count text and the confirm button, naming, initialising and
 * registering each one as a child. The fields stay null until init runs.
 */
using ShineEngine;

/// <summary>
/// monopolyNewGameEndUI
/// </summary>
public class UIModel_monopolyNewGameEndUI:UIModel
{ 
	public UIText Text_over;
	public UIText Text_game_count;
	public UIButton Button_confirm;
	
	///<summary>
	/// 构造UI ///
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_over=new UIText();//Text_over
		Text_over.name="Text_over";
		Text_over.init(exports[0].obj);
		registChild(Text_over);
		Text_game_count=new UIText();//Text_game_count
		Text_game_count.name="Text_game_count";
		Text_game_count.init(exports[1].obj);
		registChild(Text_game_count);
		Button_confirm=new UIButton();//Button_confirm
		Button_confirm.name="Button_confirm";
		Button_confirm.init(exports[2].obj);
		registChild(Button_confirm);
	}
}
