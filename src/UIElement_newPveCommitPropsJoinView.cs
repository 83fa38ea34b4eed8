/// <summary>
/// Binds the ten exported children of a join dialog to typed fields: two buttons, four texts, an
/// image loader, an image and two plain objects. init reads the exports of the object's
/// UIElementComponent and walks indices 0 to 9 in order. For each it creates the field's wrapper,
/// names it after the field, initialises it on its exported GameObject and registers it as a child.
/// </summary>
public class UIElement_newPveCommitPropsJoinView:ShineEngine.UIElement
{
	/// <summary>
	/// Button_close
	/// </summary>
	public ShineEngine.UIButton Button_close;
	/// <summary>
	/// Button_join
	/// </summary>
	public ShineEngine.UIButton Button_join;
	/// <summary>
	/// Text_title
	/// </summary>
	public ShineEngine.UIText Text_title;
	/// <summary>
	/// Image_item
	/// </summary>
	public ShineEngine.UIImageLoader Image_item;
	/// <summary>
	/// Text_itemNum
	/// </summary>
	public ShineEngine.UIText Text_itemNum;
	/// <summary>
	/// Text_content
	/// </summary>
	public ShineEngine.UIText Text_content;
	/// <summary>
	/// Text_btnJoin
	/// </summary>
	public ShineEngine.UIText Text_btnJoin;
	/// <summary>
	/// bg
	/// </summary>
	public ShineEngine.UIImage bg;
	/// <summary>
	/// top
	/// </summary>
	public ShineEngine.UIObject top;
	/// <summary>
	/// bottom
	/// </summary>
	public ShineEngine.UIObject bottom;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Binding is by position only, so at least ten exports are needed. A missing
		// UIElementComponent makes GetComponent return null, and reading exports then throws
		// before any child exists.
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		((ShineEngine.UIObject)Button_close).init(items[0].obj);
		registChild((ShineEngine.UIObject)Button_close);
		Button_join=new ShineEngine.UIButton();
		Button_join.name="Button_join";
		((ShineEngine.UIObject)Button_join).init(items[1].obj);
		registChild((ShineEngine.UIObject)Button_join);
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		((ShineEngine.UIObject)Text_title).init(items[2].obj);
		registChild((ShineEngine.UIObject)Text_title);
		Image_item=new ShineEngine.UIImageLoader();
		Image_item.name="Image_item";
		((ShineEngine.UIObject)Image_item).init(items[3].obj);
		registChild((ShineEngine.UIObject)Image_item);
		Text_itemNum=new ShineEngine.UIText();
		Text_itemNum.name="Text_itemNum";
		((ShineEngine.UIObject)Text_itemNum).init(items[4].obj);
		registChild((ShineEngine.UIObject)Text_itemNum);
		Text_content=new ShineEngine.UIText();
		Text_content.name="Text_content";
		((ShineEngine.UIObject)Text_content).init(items[5].obj);
		registChild((ShineEngine.UIObject)Text_content);
		// Text_btnJoin at index 6 is a separate text export from Button_join at index 1; both are
		// registered directly on this element rather than one under the other.
		Text_btnJoin=new ShineEngine.UIText();
		Text_btnJoin.name="Text_btnJoin";
		((ShineEngine.UIObject)Text_btnJoin).init(items[6].obj);
		registChild((ShineEngine.UIObject)Text_btnJoin);
		bg=new ShineEngine.UIImage();
		bg.name="bg";
		((ShineEngine.UIObject)bg).init(items[7].obj);
		registChild((ShineEngine.UIObject)bg);
		// top and bottom take the last two exports, 8 and 9, as plain objects.
		top=new ShineEngine.UIObject();
		top.name="top";
		top.init(items[8].obj);
		registChild(top);
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";
		bottom.init(items[9].obj);
		registChild(bottom);
	}
}
