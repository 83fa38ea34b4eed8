/*
 * Binds nine exported objects, slots 0 through 8, to typed fields in export order through
 * construct, name, init and registChild. The prefab's exports must line up with these indices.
 */
using ShineEngine;
public class UIModel_boxCollectIncentiveUI:UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	public UIButton Button_open;
	public UIText Text_cost;
	public UIImageLoader Image_cost;
	public UIText Text_prompt;
	public UIElement_node_time node_time2;
	public UIText Text_1;
	public UIObject root;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[1].obj);
		registChild(Text_title);
		Button_open=new UIButton();
		Button_open.name="Button_open";
		Button_open.init(exports[2].obj);
		registChild(Button_open);
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(exports[3].obj);
		registChild(Text_cost);
		// Image_cost uses UIImageLoader rather than UIImage, though it is bound the same way as
		// the other fields.
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(exports[4].obj);
		registChild(Image_cost);
		Text_prompt=new UIText();
		Text_prompt.name="Text_prompt";
		Text_prompt.init(exports[5].obj);
		registChild(Text_prompt);
		// node_time2 takes slot 6. The name string set on it matches the field, not its type
		// UIElement_node_time.
		node_time2=new UIElement_node_time();
		node_time2.name="node_time2";
		node_time2.init(exports[6].obj);
		registChild(node_time2);
		Text_1=new UIText();
		Text_1.name="Text_1";
		Text_1.init(exports[7].obj);
		registChild(Text_1);
		root=new UIObject();
		root.name="root";
		root.init(exports[8].obj);
		registChild(root);
	}
}
