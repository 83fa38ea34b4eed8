/// <summary>
/// Binds one rank row to sixteen typed widgets taken from its prefab's export list. init runs base
/// setup and fetches the UIElementComponent exports. For each entry in a fixed order it creates a
/// wrapper of the matching kind (image, button, image loader, text or plain object), initialises it
/// on the exported GameObject and registers it as a child. The prefab's export order and the index
/// order here must match exactly, and the fields remain null until init has run.
/// </summary>
public class UIElement_monopolyRankOtherItem:ShineEngine.UIElement
{
	/// <summary>
	/// Image_lock
	/// </summary>
	public ShineEngine.UIImage Image_lock;
	/// <summary>
	/// Button_reward
	/// </summary>
	public ShineEngine.UIButton Button_reward;
	/// <summary>
	/// Image_number1
	/// </summary>
	public ShineEngine.UIImage Image_number1;
	/// <summary>
	/// Image_number2
	/// </summary>
	public ShineEngine.UIImage Image_number2;
	/// <summary>
	/// Image_number3
	/// </summary>
	public ShineEngine.UIImage Image_number3;
	/// <summary>
	/// Image_number4
	/// </summary>
	public ShineEngine.UIImage Image_number4;
	/// <summary>
	/// Text_index
	/// </summary>
	public ShineEngine.UIText Text_index;
	/// <summary>
	/// Button_head
	/// </summary>
	public ShineEngine.UIButton Button_head;
	/// <summary>
	/// Image_border
	/// </summary>
	public ShineEngine.UIImageLoader Image_border;
	/// <summary>
	/// Image_head
	/// </summary>
	public ShineEngine.UIImageLoader Image_head;
	/// <summary>
	/// Text_name
	/// </summary>
	public ShineEngine.UIText Text_name;
	/// <summary>
	/// root
	/// </summary>
	public ShineEngine.UIObject root;
	/// <summary>
	/// Image_bg_other
	/// </summary>
	public ShineEngine.UIImage Image_bg_other;
	/// <summary>
	/// Text_val
	/// </summary>
	public ShineEngine.UIText Text_val;
	/// <summary>
	/// Image_reward
	/// </summary>
	public ShineEngine.UIObject Image_reward;
	/// <summary>
	/// Image_reward_1
	/// </summary>
	public ShineEngine.UIImageLoader Image_reward_1;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null when the object lacks a UIElementComponent, and reading
		// exports then throws before any child is created. The array must hold at least sixteen
		// entries, indices 0 to 15.
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Image_lock=new ShineEngine.UIImage();
		// Each wrapper gets its name, equal to the field name, before its init call, so the name
		// is already in place while it is initialised.
		Image_lock.name="Image_lock";
		((ShineEngine.UIObject)Image_lock).init(items[0].obj);
		registChild((ShineEngine.UIObject)Image_lock);
		Button_reward=new ShineEngine.UIButton();
		Button_reward.name="Button_reward";
		((ShineEngine.UIObject)Button_reward).init(items[1].obj);
		registChild((ShineEngine.UIObject)Button_reward);
		// The four number images occupy consecutive exports 2 through 5, so Image_numberN comes
		// from items[N+1]; for example, Image_number3 reads items[4].
		Image_number1=new ShineEngine.UIImage();
		Image_number1.name="Image_number1";
		((ShineEngine.UIObject)Image_number1).init(items[2].obj);
		registChild((ShineEngine.UIObject)Image_number1);
		Image_number2=new ShineEngine.UIImage();
		Image_number2.name="Image_number2";
		((ShineEngine.UIObject)Image_number2).init(items[3].obj);
		registChild((ShineEngine.UIObject)Image_number2);
		Image_number3=new ShineEngine.UIImage();
		Image_number3.name="Image_number3";
		((ShineEngine.UIObject)Image_number3).init(items[4].obj);
		registChild((ShineEngine.UIObject)Image_number3);
		Image_number4=new ShineEngine.UIImage();
		Image_number4.name="Image_number4";
		((ShineEngine.UIObject)Image_number4).init(items[5].obj);
		registChild((ShineEngine.UIObject)Image_number4);
		Text_index=new ShineEngine.UIText();
		Text_index.name="Text_index";
		((ShineEngine.UIObject)Text_index).init(items[6].obj);
		registChild((ShineEngine.UIObject)Text_index);
		Button_head=new ShineEngine.UIButton();
		Button_head.name="Button_head";
		((ShineEngine.UIObject)Button_head).init(items[7].obj);
		registChild((ShineEngine.UIObject)Button_head);
		// Image_border and Image_head are image loaders rather than plain images, and they take
		// exports 8 and 9.
		Image_border=new ShineEngine.UIImageLoader();
		Image_border.name="Image_border";
		((ShineEngine.UIObject)Image_border).init(items[8].obj);
		registChild((ShineEngine.UIObject)Image_border);
		Image_head=new ShineEngine.UIImageLoader();
		Image_head.name="Image_head";
		((ShineEngine.UIObject)Image_head).init(items[9].obj);
		registChild((ShineEngine.UIObject)Image_head);
		Text_name=new ShineEngine.UIText();
		Text_name.name="Text_name";
		((ShineEngine.UIObject)Text_name).init(items[10].obj);
		registChild((ShineEngine.UIObject)Text_name);
		// root is a plain UIObject, so init and registChild take it directly, without the upcast
		// used for the typed widgets.
		root=new ShineEngine.UIObject();
		root.name="root";
		root.init(items[11].obj);
		registChild(root);
		Image_bg_other=new ShineEngine.UIImage();
		Image_bg_other.name="Image_bg_other";
		((ShineEngine.UIObject)Image_bg_other).init(items[12].obj);
		registChild((ShineEngine.UIObject)Image_bg_other);
		Text_val=new ShineEngine.UIText();
		Text_val.name="Text_val";
		((ShineEngine.UIObject)Text_val).init(items[13].obj);
		registChild((ShineEngine.UIObject)Text_val);
		// Image_reward at index 14 is a plain object, while Image_reward_1 at index 15 is an image
		// loader; they are separate exports, not one widget.
		Image_reward=new ShineEngine.UIObject();
		Image_reward.name="Image_reward";
		Image_reward.init(items[14].obj);
		registChild(Image_reward);
		// Index 15 is the last one read. With only fifteen exports this line throws after fifteen
		// children have been registered, and this field stays null.
		Image_reward_1=new ShineEngine.UIImageLoader();
		Image_reward_1.name="Image_reward_1";
		((ShineEngine.UIObject)Image_reward_1).init(items[15].obj);
		registChild((ShineEngine.UIObject)Image_reward_1);
	}
}
