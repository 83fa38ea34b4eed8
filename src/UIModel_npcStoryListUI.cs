/*
 * Binds five exported objects of the list prefab to fields by index, slots 0 to 4, after the
 * UIModel base setup. Only the scroll view also receives a node factory, which is set before it is
 * initialised.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIModel_npcStoryListUI : ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UISCustomScrollView<UIElement_npcStoryNode> scrollview;
	public ShineEngine.UIImage Arrow_Left;
	public ShineEngine.UIImage Arrow_Right;
	public ShineEngine.UIObject top;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		this.Button_close = new ShineEngine.UIButton();
		this.Button_close.name = "Button_close";
		this.Button_close.init(exports[0].obj);
		this.registChild(this.Button_close);
		this.scrollview = new ShineEngine.UISCustomScrollView<UIElement_npcStoryNode>();
		// The factory is registered before init(exports[1].obj) runs, so it is already in place
		// during that call. Each invocation returns a fresh UIElement_npcStoryNode.
		this.scrollview.setCreateFunc(delegate
		{
			UIElement_npcStoryNode node = new UIElement_npcStoryNode();
			return node;
		});
		this.scrollview.name = "scrollview";
		this.scrollview.init(exports[1].obj);
		this.registChild(this.scrollview);
		this.Arrow_Left = new ShineEngine.UIImage();
		this.Arrow_Left.name = "Arrow_Left";
		this.Arrow_Left.init(exports[2].obj);
		this.registChild(this.Arrow_Left);
		this.Arrow_Right = new ShineEngine.UIImage();
		this.Arrow_Right.name = "Arrow_Right";
		this.Arrow_Right.init(exports[3].obj);
		this.registChild(this.Arrow_Right);
		// top at slot 4 is the last read, so exports needs at least five entries.
		this.top = new ShineEngine.UIObject();
		this.top.name = "top";
		this.top.init(exports[4].obj);
		this.registChild(this.top);
	}
}
